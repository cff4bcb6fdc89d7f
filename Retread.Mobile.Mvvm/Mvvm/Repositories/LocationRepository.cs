/*
 * Reads the active, undeleted locations from the local database, ordered by name, then keeps those
 * whose RetreadShopIds contain the given shop.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>The shops' storage locations, as synced into the local database.</summary>
internal class LocationRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : ILocationRepository
{
    /// <summary>
    /// The shop filter runs in memory on the loaded list, after the database query, and the name
    /// order carries over.
    /// </summary>
    public async Task<List<Location>> GetLocationsByRetreadShopIdAsync(long retreadShopId)
        => (await dbFactory.ReadAsync(db => db.Locations.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Name).ToListAsync()))
            .Where(x => x.RetreadShopIds.Contains(retreadShopId)).ToList();
}
