using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Data;

/// <summary>
/// Hands out the app's database contexts. The first one of a run applies the migrations
/// (Database.Migrate()), so a fresh install gets the whole schema, and an update its new parts,
/// before anything reads the database. When it applied any, the schema-migration setting is
/// cleared, so that IMasterDataService.CheckAndHandleSchemaMigrationRefreshAsync asks for a
/// master-data refresh.
/// </summary>
public sealed class RetreadMobileDbContextFactory(ISettingsService settingsService) : IDbContextFactory<RetreadMobileDbContext>
{
    private readonly Lock _lock = new();
    private bool _migrated;

    public RetreadMobileDbContext CreateDbContext()
    {
        var db = new RetreadMobileDbContext();
        lock (_lock)
        {
            if (!_migrated && db.Database.GetPendingMigrations().Any())
            {
                db.Database.Migrate();
                settingsService.SetSchemaMigrationCompletedAsync(false).GetAwaiter().GetResult();
            }

            _migrated = true;
        }

        return db;
    }
}
