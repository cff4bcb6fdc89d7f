/*
 * Provides a SQLite context for languages and translations kept in the app data folder and seeded
 * from a database file shipped in the app package. VerifyLatestTranslationsTemplate replaces the
 * local file with the packaged copy, and the constructor then makes sure a schema exists. All
 * instances share one static interceptor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Maui.Storage;
using System;
using System.IO;
using System.Threading.Tasks;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public class RetreadTranslationDbContext : DbContext
    {
        private static readonly RetreadMobileDbContext.UpsertInterceptor _interceptor = new RetreadMobileDbContext.UpsertInterceptor();

        public static async Task VerifyLatestTranslationsTemplate()
        {
            // This path must match the one built in OnConfiguring, or the copied template would
            // not be the database the context opens.
            var dbPath = Path.Combine(FileSystem.AppDataDirectory, "retreadmobiledb-translations.db3");
            var isPackagedDbAvailable = await FileSystem.AppPackageFileExistsAsync("translations.db3");
            if (isPackagedDbAvailable)
            {
                try
                {
                    // The old file is deleted first because File.OpenWrite does not truncate, so a
                    // shorter template written over a longer file would leave stale trailing
                    // bytes.
                    if (File.Exists(dbPath))
                    {
                        File.Delete(dbPath);
                    }

                    using var templateDbStream = await FileSystem.OpenAppPackageFileAsync("translations.db3");
                    using var dbStream = File.OpenWrite(dbPath);
                    await templateDbStream.CopyToAsync(dbStream);
                    await dbStream.FlushAsync();
                    await dbStream.DisposeAsync();
                    await templateDbStream.DisposeAsync();
                }
                catch
                {
                }
            }
        }

        public RetreadTranslationDbContext()
        {
            // EnsureCreated builds the schema only when no database exists yet; if the template
            // was copied before this runs, that file is opened as it is.
            Database.EnsureCreated();
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var dbPath = Path.Combine(FileSystem.AppDataDirectory, "retreadmobiledb-translations.db3");

            optionsBuilder.AddInterceptors(_interceptor)
                .UseSqlite($"Data Source={dbPath}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ConfigureLanguage();
            modelBuilder.ConfigureTranslation();
        }

        public DbSet<Language> Languages { get; set; }

        public DbSet<Translation> Translations { get; set; }
    }
}
