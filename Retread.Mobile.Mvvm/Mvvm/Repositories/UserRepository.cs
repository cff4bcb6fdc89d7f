/*
 * Reads collectors from the local database, always leaving out rows flagged Deleted; the lists
 * also leave out inactive collectors and are ordered by first name, then last name.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>The collectors: the users synced from the API, each with the shops they work for.</summary>
internal class UserRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : IUserRepository
{
    /// <summary>
    /// A null id returns null without querying.
    /// </summary>
    public async Task<Collector> GetCollectorByIdAsync(long? collectorId)
        => collectorId == null ? null! : (await dbFactory.ReadAsync(db => db.Collectors.FirstOrDefaultAsync(x => x.Id == collectorId && !x.Deleted)))!;

    public Task<List<Collector>> GetCollectorsAsync()
        => dbFactory.ReadAsync(db => db.Collectors.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.FirstName).ThenBy(x => x.LastName).ToListAsync());

    /// <summary>
    /// The shop filter runs in memory over the whole active list and keeps the collectors whose
    /// RetreadShopIds contain the shop.
    /// </summary>
    public async Task<List<Collector>> GetCollectorsAsync(long retreadShopId)
        => (await GetCollectorsAsync()).Where(x => x.RetreadShopIds.Contains(retreadShopId)).ToList();
}
