/*
 * Tests the local SQLite database through RetreadMobileDbContext. Migrations must build exactly
 * the schema the EF model maps. Every mapped column of each entity family must survive a write and
 * a read in a new context. Adding an existing key must update the row. The base Casing set must
 * span all casing tables. Helpers build entities with every property filled from an id and turn
 * them into comparable strings, and each test works inside an AppDataFolder held until it ends.
 */
using System.Collections;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using ApiLocation = Retread.Mobile.Api.Models.Location;

namespace Retread.Mobile.Tests.Data;

[Collection("AppData")]
public class LocalDatabaseTests
{
    [Fact]
    public void FreshInstallMigratesTheWholeSchemaAndASecondStartKeepsTheData()
    {
        using var folder = new AppDataFolder();
        using (var db = new RetreadMobileDbContext())
        {
            db.Database.Migrate();

            // Both sides are sorted strings, so this fails on any column whose name, type or
            // nullability differs between the migrations and the model.
            Assert.Equal(ModelColumns(db), StoredColumns(db));
            db.WorkOrders.Add(Filled<WorkOrder>(db, 1));
            db.SaveChanges();
        }

        using (var db = new RetreadMobileDbContext())
        {
            // A second context on the same file finds nothing left to apply, so the Migrate call
            // below must leave the data in place.
            Assert.Empty(db.Database.GetPendingMigrations());
            db.Database.Migrate();

            // The history is ordered by migration id so it can be compared with the list of
            // migrations.
            Assert.Equal(db.Database.GetMigrations(), db.MigrationHistory.OrderBy(x => x.MigrationId).Select(x => x.MigrationId));
            Assert.Single(db.WorkOrders);
        }
    }

    [Fact]
    public void EachEntityFamilyRoundTripsEveryColumn()
    {
        using var folder = new AppDataFolder();
        var written = new List<object>();
        List<List<string>> expected;
        using (var db = Migrated())
        {
            var workOrder = Filled<WorkOrder>(db, 1);
            var deliveryNote = Filled<DeliveryNote>(db, 2);
            written.Add(workOrder);
            written.Add(deliveryNote);
            foreach (var id in new[] { 11L, 12L })
            {
                var casing = Filled<WorkOrderCasing>(db, id);
                // Filled set WorkOrderId to the casing's own id, 11 or 12, so it is pointed back
                // at work order 1 here. The delivery casings, 21 and 22, are pointed back at note
                // 2 in the same way.
                casing.WorkOrderId = workOrder.Id;
                var deliveryCasing = Filled<DeliveryCasing>(db, id + 10);
                deliveryCasing.DeliveryNoteId = deliveryNote.Id;
                written.Add(casing);
                written.Add(deliveryCasing);
            }

            written.Add(Filled<Claim>(db, 3));
            written.Add(Filled<ApiLocation>(db, 4));
            written.Add(Filled<CasingSnapshotDetail>(db, 5));
            db.AddRange(written);
            // Captured before SaveChanges, so the expected strings hold the values exactly as
            // written.
            expected = written.Select(x => Columns(db, x)).ToList();
            db.SaveChanges();
        }

        // A new context has no tracked entities, so every value below is read from the file.
        using (var db = new RetreadMobileDbContext())
        {
            var read = new List<object> { db.WorkOrders.Single(), db.Set<DeliveryNote>().Single() };
            foreach (var id in new[] { 11L, 12L })
            {
                read.Add(db.WorkOrderCasings.Single(x => x.WorkOrderId == 1 && x.Id == id));
                read.Add(db.DeliveryCasings.Single(x => x.DeliveryNoteId == 2 && x.Id == id + 10));
            }

            read.Add(db.Claims.Single());
            read.Add(db.Locations.Single());
            read.Add(db.CasingSnapshotDetails.Single());

            Assert.Equal(expected, read.Select(x => Columns(db, x)));
        }
    }

    [Fact]
    public async Task InsertingAnExistingKeyUpdatesTheStoredRow()
    {
        using var folder = new AppDataFolder();

        // The translation database has no packaged copy here, so it starts empty.
        await RetreadTranslationDbContext.VerifyLatestTranslationsTemplate();
        foreach (var value in new[] { "old", "new" })
        {
            // Each pass uses a new context, so the second Add of id 5 reaches the database as an
            // insert of an existing key and is expected to replace the stored value.
            using var translations = new RetreadTranslationDbContext();
            translations.Translations.Add(new Translation { Id = 5, ResourceId = "r", LocaleId = "en", Value = value });
            translations.SaveChanges();
        }

        using (var translations = new RetreadTranslationDbContext())
        {
            Assert.Equal("new", translations.Translations.Single().Value);
        }

        // A row with a version is matched on the stored version, not the one being written.
        foreach (var version in new byte[] { 1, 2 })
        {
            using var db = Migrated();
            var workOrder = Filled<WorkOrder>(db, 1);
            workOrder.Version = [version];
            db.WorkOrders.Add(workOrder);
            await db.SaveChangesAsync();
        }

        using (var db = new RetreadMobileDbContext())
        {
            // A result of [2] shows that the second write replaced the row, even though its
            // version differed from the stored one.
            Assert.Equal([2], db.WorkOrders.Single().Version);
        }
    }

    [Fact]
    public void AQueryOnCasingSeesEveryCasingTable()
    {
        using var folder = new AppDataFolder();
        using (var db = Migrated())
        {
            db.AddRange(new WorkOrderCasing { Id = 1 }, new DeliveryCasing { Id = 2 }, new LoadTruckCasing { Id = 3 }, new MoveCasingCasing { Id = 4 });
            db.SaveChanges();
        }

        using (var db = new RetreadMobileDbContext())
        {
            // Ordering by Id and reading each runtime type shows that every row comes back as the
            // subtype it was stored as.
            Assert.Equal(
                [nameof(WorkOrderCasing), nameof(DeliveryCasing), nameof(LoadTruckCasing), nameof(MoveCasingCasing)],
                db.Set<Casing>().OrderBy(x => x.Id).AsEnumerable().Select(x => x.GetType().Name));
        }
    }

    /// <summary>
    /// The caller owns the returned context and disposes it.
    /// </summary>
    private static RetreadMobileDbContext Migrated()
    {
        var db = new RetreadMobileDbContext();
        db.Database.Migrate();
        return db;
    }

    /// <summary>Every column the model maps, as "Table.Column TYPE NULL|NOT NULL".</summary>
    private static List<string> ModelColumns(DbContext db)
        => db.Model.GetRelationalModel().Tables
            .Where(x => x.Name != "__EFMigrationsHistory")
            .SelectMany(t => t.Columns.Select(c => $"{t.Name}.{c.Name} {c.StoreType} {(c.IsNullable ? "NULL" : "NOT NULL")}"))
            .Order()
            .ToList();

    /// <summary>Every column of the database file's own tables, in the same form.</summary>
    private static List<string> StoredColumns(DbContext db)
        => db.Database.SqlQueryRaw<string>(
                "SELECT m.name || '.' || p.name || ' ' || p.type || ' ' || CASE p.\"notnull\" WHEN 1 THEN 'NOT NULL' ELSE 'NULL' END AS Value "
                + "FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' AND m.name NOT LIKE '__EF%'")
            .AsEnumerable()
            .Order()
            .ToList();

    /// <summary>
    /// A new T with every mapped column set to a value derived from the id. Booleans are false,
    /// since IsActive falls back to true in the database.
    /// </summary>
    private static T Filled<T>(DbContext db, long id) where T : new()
    {
        var entity = new T();
        foreach (var property in db.Model.FindEntityType(typeof(T))!.GetProperties())
        {
            // Nullable types are unwrapped, so an int? property gets the same kind of value as an
            // int.
            var type = Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType;
            // For id 3, a string property Name becomes "Name 3" and a byte array becomes {1, 2,
            // 3]. A List<long> becomes {3, 70}, a DateTime becomes a fixed base plus three days,
            // and an enum takes its second declared value. Other types take the id through
            // Convert.ChangeType, which throws if the id does not fit the type.
            object value = type == typeof(bool) ? false
                : type == typeof(string) ? $"{property.Name} {id}"
                : type == typeof(DateTime) ? new DateTime(2024, 5, 6, 7, 8, 9, 123).AddDays(id)
                : type == typeof(byte[]) ? new byte[] { 1, 2, (byte)id }
                : type == typeof(List<long>) ? new List<long> { id, 70 }
                : type == typeof(List<int>) ? new List<int> { (int)id, 70 }
                : type.IsEnum ? Enum.GetValues(type).GetValue(1)!
                : Convert.ChangeType(id, type);
            // Assumes that every mapped property has a CLR property, because a shadow property has
            // no PropertyInfo.
            property.PropertyInfo!.SetValue(entity, value);
        }

        return entity;
    }

    /// <summary>The entity's type and every mapped column as "Name=value" (decimals by value, not scale).</summary>
    private static List<string> Columns(DbContext db, object entity)
        => db.Model.FindEntityType(entity.GetType())!.GetProperties()
            .Select(x => x.PropertyInfo!.GetValue(entity) switch
            {
                DateTime date => $"{x.Name}={date:O}",
                decimal number => $"{x.Name}={(double)number}",
                IEnumerable list and not string => $"{x.Name}={string.Join(",", list.Cast<object>())}",
                var value => $"{x.Name}={value}",
            })
            .Prepend(entity.GetType().Name)
            .ToList();
}
