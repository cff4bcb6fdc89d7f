/*
 * Reads shops, printers and tire-size maps from the local database, leaving out Deleted rows. The
 * caller's predicate narrows the shops, and a shop's tire sizes are merged across all of its map
 * rows.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>Shops, their label printers and their tire sizes, as synced into the local database.</summary>
internal class RetreadShopRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : IRetreadShopRepository
{
    /// <summary>
    /// The caller's expression is applied after the Deleted filter and becomes part of the database
    /// query, so it must be translatable by the provider.
    /// </summary>
    public Task<List<RetreadShop>> GetRetreadShopsAsync(Expression<Func<RetreadShop, bool>> predicate)
        => dbFactory.ReadAsync(db => db.RetreadShops.Where(x => !x.Deleted).Where(predicate).OrderBy(x => x.UniqueName).ToListAsync());

    /// <summary>
    /// Each map row carries a list of SizeIds, which are flattened and de-duplicated in memory. For
    /// example, rows [1,2] and [2,3] give 1, 2, 3.
    /// </summary>
    public async Task<List<int>> GetTireSizesForRetreadShopAsync(long shopId)
        => (await dbFactory.ReadAsync(db => db.RetreadShopTireSizeMaps.Where(x => x.RetreadShopId == shopId && !x.Deleted).ToListAsync()))
            .SelectMany(x => x.SizeIds).Distinct().ToList();

    public Task<List<RetreadShopPrinter>> GetPrintersForRetreadShopAsync(long shopId)
        => dbFactory.ReadAsync(db => db.RetreadShopPrinters.Where(x => x.RetreadShopId == shopId && !x.Deleted).OrderBy(x => x.Name).ToListAsync());

    public Task<List<RetreadShopPrinter>> GetPrintersAsync()
        => dbFactory.ReadAsync(db => db.RetreadShopPrinters.Where(x => !x.Deleted).OrderBy(x => x.Name).ToListAsync());

    /// <summary>
    /// True if any undeleted printer exists, regardless of shop.
    /// </summary>
    public Task<bool> HasPrinterAsync() => dbFactory.ReadAsync(db => db.RetreadShopPrinters.AnyAsync(x => !x.Deleted));
}
