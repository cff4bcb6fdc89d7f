/*
 * Defines the app's local SQLite database: which entity types it holds, how their columns are
 * shaped and how saves behave. OnConfiguring points every context instance at one file and
 * attaches a single shared UpsertInterceptor. OnModelCreating shapes each entity, mostly through
 * three helpers. Synced gives caller-set keys plus Deleted, UpdatedAt and optional IsActive
 * defaults, Audited adds audit columns and a Version concurrency token, and AsText stores id lists
 * as comma-separated text. At save time the interceptor runs before EF writes anything and turns
 * inserts of keys already stored into updates, so syncing the same rows twice replaces them.
 */
using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.Maui.Storage;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>
    /// The app's local database. Its schema comes from the migrations in Data/Migrations, so the
    /// app applies them with Database.Migrate() before the first use.
    /// </summary>
    public class RetreadMobileDbContext : DbContext
    {
        /// <summary>
        /// Shared by every context, like the translation database's.
        /// </summary>
        private static readonly UpsertInterceptor _interceptor = new UpsertInterceptor();

        /// <summary>
        /// Called for each new context instance, so every instance opens the same file; the
        /// connection string holds nothing but the path.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Beside the translation database, in the app's own data folder.
            var dbPath = Path.Combine(FileSystem.AppDataDirectory, "retreadmobiledb.db3");

            // The interceptor keeps no per-context state, which is why one static instance can
            // serve every context at once.
            optionsBuilder.AddInterceptors(_interceptor)
                .UseSqlite($"Data Source={dbPath}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ConfigureWorkOrderSignature();
            modelBuilder.ConfigureLanguage();
            modelBuilder.ConfigureTranslation();

            // The casing, damage, delivery note and user hierarchies keep one table per class.
            modelBuilder.Entity<Casing>(b =>
            {
                // Synced reads the primary key, so it can run only once the entity has one, here
                // the key found by convention.
                Synced(b, activeByDefault: true);
                // Each concrete class in the hierarchy gets its own table holding all inherited
                // columns, with no discriminator column. Because Synced makes the keys
                // caller-given, no table has to generate a key that stays unique across the
                // others.
                b.UseTpcMappingStrategy();
                // PhotoBytes exists only in memory: no column is created for it and a save never
                // writes it.
                b.Ignore(x => x.PhotoBytes);
            });
            modelBuilder.Entity<Damage>(b =>
            {
                Synced(b, activeByDefault: true);
                b.UseTpcMappingStrategy();
                // Code becomes a NOT NULL column, so SQLite rejects a damage saved without one.
                b.Property(x => x.Code).IsRequired();
            });
            // This entity is not passed through Synced, so it keeps EF's conventional key handling
            // and gets no Deleted or UpdatedAt defaults.
            modelBuilder.Entity<RetreadRejectCondition>().Property(x => x.RetreadShopIds).AsText<long>().IsRequired();
            modelBuilder.Entity<DeliveryNote>(b =>
            {
                Synced(b, activeByDefault: true);
                // Audited runs after Synced. The two touch different columns (Deleted, UpdatedAt
                // and IsActive against CreatedAt, CreatedBy, UpdatedBy and Version), so their
                // order here does not change the result.
                Audited(b);
                b.UseTpcMappingStrategy();
                // Casings is left out of the mapping, so a note's casings are neither loaded nor
                // saved through this table.
                b.Ignore(x => x.Casings);
            });
            modelBuilder.Entity<PendingDeliveryNote>().Ignore(x => x.Casings);
            modelBuilder.Entity<User>(b =>
            {
                // Without activeByDefault, IsActive has no store default and is written exactly as
                // the object holds it.
                Synced(b);
                b.UseTpcMappingStrategy();
                b.Property(x => x.Username).IsRequired();
                b.Property(x => x.LanguageCode).IsRequired();
                b.Property(x => x.RetreadShopIds).AsText<long>().IsRequired();
            });
            modelBuilder.Entity<UserAccountLocationMapping>(b =>
            {
                Synced(b, activeByDefault: true);
                b.UseTpcMappingStrategy();
            });
            modelBuilder.Entity<UserFavorite>(b =>
            {
                Synced(b, activeByDefault: true);
                b.UseTpcMappingStrategy();
            });

            // These lists are not required, so a null list is stored as NULL. EF does not call the
            // converter for nulls; only a non-null list becomes text.
            modelBuilder.Entity<AccountProfileSummary>(b =>
            {
                b.Property(x => x.ValidBrandIds).AsText<int>();
                b.Property(x => x.ValidSizeIds).AsText<int>();
                b.Property(x => x.ValidPatternIds).AsText<int>();
                b.Property(x => x.RestrictedNRTReasonIds).AsText<int>();
            });
            Synced(modelBuilder.Entity<SearchableAccount>());
            Synced(modelBuilder.Entity<SearchableAccountLocation>());
            Synced(modelBuilder.Entity<CasingStatus>());
            // Required here to match the NOT NULL CreatedBy and UpdatedBy columns that
            // Release_53_4 created for Claims.
            modelBuilder.Entity<Claim>(b =>
            {
                Synced(b);
                b.Property(x => x.CreatedBy).IsRequired();
                b.Property(x => x.UpdatedBy).IsRequired();
            });
            modelBuilder.Entity<CollectorEmailReportHistory>(b =>
            {
                Synced(b);
                b.Property(x => x.Subject).IsRequired();
                b.Property(x => x.Recipients).IsRequired();
            });
            Synced(modelBuilder.Entity<CompanyAccountMapping>());
            modelBuilder.Entity<CushionGum>(b =>
            {
                Synced(b, activeByDefault: true);
                b.Property(x => x.DisplayName).IsRequired();
                b.Property(x => x.UniqueCode).IsRequired();
            });
            Synced(modelBuilder.Entity<DOTYear>());
            Synced(modelBuilder.Entity<DealerDOT>());
            modelBuilder.Entity<DeliveryNoteEmailReportHistory>(b =>
            {
                Synced(b);
                b.Property(x => x.Subject).IsRequired();
            });
            modelBuilder.Entity<Disposition>(b =>
            {
                Synced(b);
                b.Property(x => x.Name).IsRequired();
            });
            modelBuilder.Entity<FeatureToggleRule>(b =>
            {
                Synced(b);
                b.Property(x => x.Name).IsRequired();
                b.Property(x => x.RuleSetName).IsRequired();
            });
            modelBuilder.Entity<InventorySnapshot>(b =>
            {
                Synced(b);
                b.Property(x => x.CreatedByName).IsRequired();
            });
            modelBuilder.Entity<ItemCode>(b =>
            {
                Synced(b);
                b.Property(x => x.Code).IsRequired();
                b.Property(x => x.Description).IsRequired();
            });
            modelBuilder.Entity<Location>(b =>
            {
                Synced(b, activeByDefault: true);
                b.Property(x => x.Name).IsRequired();
                b.Property(x => x.RetreadShopIds).AsText<long>().IsRequired();
            });
            modelBuilder.Entity<PCTPatternMapping>(b =>
            {
                Synced(b, activeByDefault: true);
                b.Property(x => x.PCTBrandCode).IsRequired();
                b.Property(x => x.PCTBrandName).IsRequired();
                b.Property(x => x.RetreadShopIds).AsText<long>();
            });
            modelBuilder.Entity<PCTPatternWidthMapping>(b =>
            {
                Synced(b, activeByDefault: true);
                b.Property(x => x.RetreadShopIds).AsText<long>();
            });
            Synced(modelBuilder.Entity<PCTWidth>(), activeByDefault: true);
            modelBuilder.Entity<RetreadShop>(b =>
            {
                Synced(b);
                b.Property(x => x.UniqueName).IsRequired();
            });
            Synced(modelBuilder.Entity<RetreadShopFavoriteCushionGumMapping>(), activeByDefault: true);
            Synced(modelBuilder.Entity<RetreadShopFavoritePCTMapping>(), activeByDefault: true);
            Synced(modelBuilder.Entity<RetreadShopPrinter>());
            modelBuilder.Entity<RetreadShopTireSizeMap>(b =>
            {
                // The one synced table keyed on its shop, and the one whose key SQLite assigns.
                b.HasKey(x => x.RetreadShopId);
                // HasKey comes before this call because Synced marks whatever key it finds at that
                // moment as never generated.
                Synced(b);
                // This must follow Synced. Synced set the key to ValueGeneratedNever and this line
                // replaces that setting, so a map saved with RetreadShopId 0 gets its id from
                // SQLite. With the two calls swapped, the key would end up never generated.
                b.Property(x => x.RetreadShopId).ValueGeneratedOnAdd();
                // SizeIds is stored as comma text; an empty list becomes an empty string, which
                // still satisfies NOT NULL.
                b.Property(x => x.SizeIds).AsText<int>().IsRequired();
            });
            modelBuilder.Entity<RetreadSizeBrandPattern>(b =>
            {
                Synced(b);
                b.Property(x => x.BrandCode).IsRequired();
                b.Property(x => x.BrandName).IsRequired();
                b.Property(x => x.SizeName).IsRequired();
                b.Property(x => x.RetreadShopIds).AsText<long>().IsRequired();
            });
            modelBuilder.Entity<ScpPreference>(b =>
            {
                Synced(b);
                b.Property(x => x.Name).IsRequired();
                b.Property(x => x.ResourceId).IsRequired();
            });
            modelBuilder.Entity<Station>(b =>
            {
                Synced(b, activeByDefault: true);
                b.Property(x => x.Name).IsRequired();
            });
            modelBuilder.Entity<TireSizeBrandPattern>(b =>
            {
                Synced(b);
                b.Property(x => x.BrandCode).IsRequired();
                b.Property(x => x.BrandName).IsRequired();
                b.Property(x => x.PatternName).IsRequired();
                b.Property(x => x.SizeName).IsRequired();
                b.Property(x => x.ProductGroupIds).AsText<int>().IsRequired();
                b.Property(x => x.RetreadShopIds).AsText<long>();
            });
            Synced(modelBuilder.Entity<UserSetting>());
            modelBuilder.Entity<WheelType>(b =>
            {
                Synced(b);
                b.Property(x => x.Name).IsRequired();
                b.Property(x => x.ResourceId).IsRequired();
            });
            modelBuilder.Entity<WorkOrder>(b =>
            {
                Synced(b, activeByDefault: true);
                Audited(b);
                // Casings is not mapped here, as with delivery notes, so a work order's casings
                // are not stored in its table.
                b.Ignore(x => x.Casings);
            });
            modelBuilder.Entity<PCTInventoryDetailLocal>(b =>
            {
                Synced(b, activeByDefault: true);
                Audited(b);
                // Overrides part of what Audited set on Version: the column becomes a BLOB that
                // may be NULL. The concurrency token and the length of 8 from Audited remain.
                b.Property(x => x.Version).HasColumnType("BLOB").IsRequired(false);
            });
            modelBuilder.Entity<PCTInventorySnapshotDetailLocal>(b =>
            {
                Synced(b, activeByDefault: true);
            });

            // Rows numbered by SQLite, with no column defaults.
            modelBuilder.Entity<ClaimAdjustmentType>(b =>
            {
                // Without Synced, the int Id keeps EF's convention of being generated on add,
                // matching the autoincrement column created in Release_53_5. A new type added with
                // Id 0 therefore gets its number from SQLite.
                b.Property(x => x.Name).IsRequired();
                b.Property(x => x.ResourceId).IsRequired();
                b.Property(x => x.CreatedBy).IsRequired();
                b.Property(x => x.UpdatedBy).IsRequired();
            });
            modelBuilder.Entity<RetreaderCasingGrade>(b =>
            {
                b.Property(x => x.Grade).IsRequired();
                b.Property(x => x.Description).IsRequired();
            });
            modelBuilder.Entity<RetreaderCasingService>(b =>
            {
                // These match the NOT NULL ServiceName, CreatedBy and UpdatedBy columns that
                // Release_53_5 created.
                b.Property(x => x.ServiceName).IsRequired();
                b.Property(x => x.CreatedBy).IsRequired();
                b.Property(x => x.UpdatedBy).IsRequired();
            });
            modelBuilder.Entity<CasingSnapshotDetail>(b =>
            {
                b.Property(x => x.CreatedBy).IsRequired();
                b.Property(x => x.UpdatedBy).IsRequired();
            });
            modelBuilder.Entity<FinishedGoodsSnapshotDetail>(b =>
            {
                b.Property(x => x.CreatedBy).IsRequired();
                b.Property(x => x.UpdatedBy).IsRequired();
            });

            // Local rows keyed by what they belong to.
            modelBuilder.Entity<DeliverySignature>(b =>
            {
                // The note's id is the key, so each delivery note has at most one signature row.
                b.HasKey(x => x.DeliveryNoteId);
                // The key is never generated, so it must be set before adding. A signature for
                // note 7 saved twice is turned into an update by UpsertInterceptor. One left at id
                // 0 counts as having no key and is inserted as it is.
                b.Property(x => x.DeliveryNoteId).ValueGeneratedNever();
                b.ToTable("DeliverySignatures");
            });
            modelBuilder.Entity<MasterDataSyncMetadata>().ToTable("SyncMetadata");
            modelBuilder.Entity<ReceivingSessionCasingStub>(b =>
            {
                // The composite key lets a casing appear at most once per receiving site. By
                // convention, EF generates no value for a composite key, so both parts must be
                // set.
                b.HasKey(x => new { x.ReceivingSiteId, x.CasingId });
                b.ToTable("ReceivingSessionCasings");
            });

            // EF Core keeps this table itself; it is mapped only so that it can be read.
            modelBuilder.Entity<MigrationHistory>(b =>
            {
                b.HasKey(x => x.MigrationId);
                // ExcludeFromMigrations keeps the table out of every generated migration, so no
                // migration creates, alters or drops it.
                b.ToTable("__EFMigrationsHistory", t => t.ExcludeFromMigrations());
            });
        }

        /// <summary>
        /// A row whose key comes from the server (or the app) and is stored as given. Deleted
        /// and UpdatedAt fall back to false and the time of the insert; where the stored model
        /// says so, IsActive falls back to true.
        /// </summary>
        private static void Synced(EntityTypeBuilder builder, bool activeByDefault = false)
        {
            // Every key property is handled, so composite keys are covered too. The ! means the
            // entity must already have a key when this runs.
            foreach (var key in builder.Metadata.FindPrimaryKey()!.Properties)
            {
                builder.Property(key.Name).ValueGeneratedNever();
            }

            // Store defaults apply only when EF leaves the column out of the INSERT, which happens
            // when the property still holds its CLR default. A row added with UpdatedAt unset gets
            // SQLite's current UTC time as text, while a row with a time set keeps that time.
            builder.Property<bool>("Deleted").HasDefaultValue(false);
            builder.Property<DateTime>("UpdatedAt").HasDefaultValueSql("datetime('now')");
            if (activeByDefault)
            {
                builder.Property<bool>("IsActive").HasDefaultValue(true);
            }
        }

        /// <summary>
        /// The creation and change audit columns and the server's row version.
        /// </summary>
        private static void Audited(EntityTypeBuilder builder)
        {
            builder.Property<DateTime>("CreatedAt").HasDefaultValueSql("datetime('now')");
            // The maximum length of 50 goes into the model; SQLite itself does not enforce a
            // length on TEXT columns.
            builder.Property<string>("CreatedBy").IsRequired().HasMaxLength(50);
            builder.Property<string>("UpdatedBy").IsRequired().HasMaxLength(50);
            // As a concurrency token, Version is compared in the WHERE clause of every UPDATE and
            // DELETE. If the stored version differs, no row matches and SaveChanges throws
            // DbUpdateConcurrencyException.
            builder.Property<byte[]>("Version").IsConcurrencyToken().HasMaxLength(8);
        }

        /// <summary>
        /// Tables without a ToTable call take these property names, so CasingStatus and
        /// RetreaderCasingService stay singular.
        /// </summary>
        public DbSet<AccountProfileSummary> AccountProfiles { get; set; }
        public DbSet<SearchableAccount> Accounts { get; set; }
        public DbSet<SearchableAccountLocation> AccountLocations { get; set; }
        public DbSet<CasingSnapshotDetail> CasingSnapshotDetails { get; set; }
        public DbSet<CasingStatus> CasingStatus { get; set; }
        public DbSet<Claim> Claims { get; set; }
        public DbSet<ClaimAdjustmentType> ClaimAdjustmentTypes { get; set; }
        public DbSet<CollectorEmailReportHistory> CollectorEmailReportHistory { get; set; }
        public DbSet<Collector> Collectors { get; set; }
        public DbSet<CompanyAccountMapping> CompanyAccountMappings { get; set; }
        public DbSet<CushionGum> CushionGums { get; set; }
        public DbSet<DealerDOT> DealerDOTs { get; set; }
        public DbSet<DeliveryCasing> DeliveryCasings { get; set; }
        public DbSet<DeliveryNoteEmailReportHistory> DeliveryEmailReportHistory { get; set; }
        public DbSet<DeliverySignature> DeliverySignatures { get; set; }
        public DbSet<Disposition> Dispositions { get; set; }
        public DbSet<DOTYear> DOTYears { get; set; }
        public DbSet<FeatureToggleRule> FeatureToggleRules { get; set; }
        public DbSet<FinishedGoodsSnapshotDetail> FinishedGoodsSnapshotDetails { get; set; }
        public DbSet<InventorySnapshot> InventorySnapshots { get; set; }
        public DbSet<ItemCode> ItemCodes { get; set; }
        public DbSet<Language> Languages { get; set; }
        public DbSet<LoadTruckCasing> LoadTruckCasings { get; set; }
        public DbSet<LoadTruckDeliveryNote> LoadTruckDeliveryNotes { get; set; }
        public DbSet<Location> Locations { get; set; }
        public DbSet<MigrationHistory> MigrationHistory { get; set; }
        public DbSet<MoveCasingCasing> MoveCasingCasings { get; set; }
        public DbSet<MoveCasingDeliveryNote> MoveCasingDeliveryNotes { get; set; }
        public DbSet<PCTInventoryDetailLocal> PCTInventoryDetails { get; set; }
        public DbSet<PCTInventorySnapshotDetailLocal> PCTInventorySnapshotDetails { get; set; }
        public DbSet<PCTPatternMapping> PCTPatternMappings { get; set; }
        public DbSet<PCTPatternWidthMapping> PCTPatternWidthMappings { get; set; }
        public DbSet<PCTWidth> PCTWidths { get; set; }
        public DbSet<PendingDeliveryNote> PendingDeliveryNotes { get; set; }
        public DbSet<ReceivingSessionCasingStub> ReceivingSessionCasings { get; set; }
        public DbSet<RetreaderCasingGrade> RetreaderCasingGrades { get; set; }
        public DbSet<RetreaderCasingService> RetreaderCasingService { get; set; }
        public DbSet<RetreadRejectCondition> RetreadRejectConditions { get; set; }
        public DbSet<RetreadShop> RetreadShops { get; set; }
        public DbSet<RetreadShopFavoriteCushionGumMapping> RetreadShopFavoriteCushionGumMappings { get; set; }
        public DbSet<RetreadShopFavoritePCTMapping> RetreadShopFavoritePCTMappings { get; set; }
        public DbSet<RetreadShopPrinter> RetreadShopPrinters { get; set; }
        public DbSet<RetreadShopTireSizeMap> RetreadShopTireSizeMaps { get; set; }
        public DbSet<RetreadSizeBrandPattern> RetreadSizeBrandPatterns { get; set; }
        public DbSet<ScpPreference> ScpPreferences { get; set; }
        public DbSet<Station> Stations { get; set; }
        public DbSet<MasterDataSyncMetadata> SyncMetadata { get; set; }
        public DbSet<TireRemovalReason> TireRemovalReasons { get; set; }
        public DbSet<TireSizeBrandPattern> TireSizeBrandPatterns { get; set; }
        public DbSet<Translation> Translations { get; set; }
        public DbSet<UserFavoriteAccountLocationMapping> UserFavoriteAccountLocationMappings { get; set; }
        public DbSet<UserFavoriteTireBrand> UserFavoriteTireBrands { get; set; }
        public DbSet<UserFavoriteTirePattern> UserFavoriteTirePatterns { get; set; }
        public DbSet<UserFavoriteTireSize> UserFavoriteTireSizes { get; set; }
        public DbSet<UserSetting> UserSettings { get; set; }
        public DbSet<WheelType> WheelTypes { get; set; }
        public DbSet<WorkOrderCasing> WorkOrderCasings { get; set; }
        public DbSet<WorkOrder> WorkOrders { get; set; }
        public DbSet<WorkOrderSignature> WorkOrderSignature { get; set; }

        /// <summary>
        /// Saves an added entity whose key is already stored as an update of the stored row, so
        /// that writing the same rows again (a second sync, a re-saved record) replaces them
        /// instead of failing on the primary key.
        /// </summary>
        public class UpsertInterceptor : SaveChangesInterceptor
        {
            /// <summary>
            /// Runs once per SaveChanges, before any SQL is sent. For each added entity that has a
            /// key, it reads the stored row by that key (one query per entity) and switches the
            /// entity to an update when a row exists. The result is returned unchanged, so the save
            /// goes on.
            /// </summary>
            public override InterceptionResult<int> SavingChanges(DbContextEventData eventData, InterceptionResult<int> result)
            {
                // The list is taken before the loop, so changing entry states inside the loop does
                // not alter the sequence being walked.
                foreach (var entry in AddedWithKey(eventData.Context))
                {
                    // GetDatabaseValues returns null when no row has this key; Upsert then leaves
                    // the entity as an insert.
                    Upsert(entry, entry.GetDatabaseValues());
                }

                return result;
            }

            public override async ValueTask<InterceptionResult<int>> SavingChangesAsync(DbContextEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
            {
                foreach (var entry in AddedWithKey(eventData.Context))
                {
                    // Same steps as SavingChanges, awaiting each lookup in turn with the caller's
                    // token.
                    Upsert(entry, await entry.GetDatabaseValuesAsync(cancellationToken));
                }

                return result;
            }

            /// <summary>
            /// Keys that SQLite has still to assign are left out: those rows are new.
            /// </summary>
            private static List<EntityEntry> AddedWithKey(DbContext? context)
                => context?.ChangeTracker.Entries().Where(x => x.State == EntityState.Added && x.IsKeySet).ToList() ?? [];

            private static void Upsert(EntityEntry entry, PropertyValues? storedValues)
            {
                if (storedValues == null)
                {
                    return;
                }

                // Setting Modified marks every property as modified, so the UPDATE writes all
                // columns from the new object, including any it left at default values.
                entry.State = EntityState.Modified;

                // The update must match the stored row's version, not the one being written.
                foreach (var property in entry.Metadata.GetProperties().Where(x => x.IsConcurrencyToken))
                {
                    // Without this step the new object's own Version would be compared with the
                    // stored one. A copy carrying a newer version, or a null, would then match no
                    // row and the save would throw a concurrency exception.
                    entry.Property(property.Name).OriginalValue = storedValues[property];
                }
            }
        }
    }

    /// <summary>
    /// Stores a list of ids in one TEXT column as "1,2,3"; an empty list is an empty string.
    /// </summary>
    internal static class IdListConversion
    {
        /// <summary>
        /// The comparer lets EF notice changes made to a list in place. It compares by sequence,
        /// hashes the ids in order and snapshots with a copy. Adding 4 to a tracked [1, 2]
        /// therefore makes the snapshot and the list differ, and the property is saved as 1,2,4.
        /// </summary>
        public static PropertyBuilder AsText<T>(this PropertyBuilder property)
            where T : struct, IParsable<T>
            => property.HasConversion(
                new ValueConverter<List<T>, string>(x => Join(x), x => Split<T>(x)),
                new ValueComparer<List<T>>(
                    (a, b) => a == null ? b == null : b != null && a.SequenceEqual(b),
                    x => x.Aggregate(0, (hash, id) => HashCode.Combine(hash, id)),
                    x => x.ToList()))
                .HasColumnType("TEXT");

        /// <summary>
        /// The invariant culture keeps number formatting independent of the device's locale, so
        /// [12, 7] is always written as 12,7.
        /// </summary>
        private static string Join<T>(List<T> ids)
            => string.Join(",", ids.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)));

        /// <summary>
        /// RemoveEmptyEntries turns an empty string into an empty list and skips empty parts, so
        /// 1,,2 reads back as [1, 2]. Any other part that T cannot parse makes T.Parse throw.
        /// </summary>
        private static List<T> Split<T>(string text) where T : IParsable<T>
            => text.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => T.Parse(x, CultureInfo.InvariantCulture)).ToList();
    }
}
