using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Extensions;

public static class DbContextFactoryExtensions
{
    /// <summary>
    /// Runs one read of the local database in a context of its own that tracks nothing, so the
    /// rows it returns stay valid after the context is gone.
    /// </summary>
    public static async Task<T> ReadAsync<T>(this IDbContextFactory<RetreadMobileDbContext> dbFactory, Func<RetreadMobileDbContext, Task<T>> query)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        db.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        return await query(db);
    }
}
