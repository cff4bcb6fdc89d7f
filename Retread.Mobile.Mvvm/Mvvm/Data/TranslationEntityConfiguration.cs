using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    public static class TranslationEntityConfiguration
    {
        public static void ConfigureTranslation(this ModelBuilder model)
        {
            model.Entity<Translation>(builder =>
            {
                // The id comes from the server and is stored as given.
                builder.Property(x => x.Id)
                    .ValueGeneratedNever();

                // A translation is picked by its resource and locale, so neither may be missing.
                builder.Property(x => x.ResourceId)
                    .IsRequired();

                builder.Property(x => x.LocaleId)
                    .IsRequired();

                builder.Property(x => x.Value)
                    .IsRequired();

                builder.Property(x => x.Deleted)
                    .HasDefaultValue(false);

                builder.Property(x => x.UpdatedAt)
                    .HasDefaultValueSql("datetime('now')");

                builder.ToTable("Translations");
            });
        }
    }
}
