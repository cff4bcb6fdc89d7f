/*
 * Maps the Language entity onto the Languages table; it takes effect only when called on the
 * ModelBuilder while the model is built.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public static class LanguageEntityConfiguration
    {
        public static void ConfigureLanguage(this ModelBuilder model)
        {
            model.Entity<Language>(builder =>
            {
                // The id comes from the server and is stored as given.
                builder.Property(x => x.Id)
                    .ValueGeneratedNever();

                builder.Property(x => x.LocaleId)
                    .IsRequired();

                builder.Property(x => x.Deleted)
                    .HasDefaultValue(false);

                // If UpdatedAt still holds default(DateTime) on insert, EF omits it and SQLite
                // stores the current UTC time.
                builder.Property(x => x.UpdatedAt)
                    .HasDefaultValueSql("datetime('now')");

                builder.ToTable("Languages");
            });
        }
    }
}
