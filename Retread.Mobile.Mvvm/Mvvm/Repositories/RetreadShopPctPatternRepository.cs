/*
 * Reads tread pattern mappings and each shop's favourite treads from the local database, excluding
 * Deleted rows everywhere. Lookups by id ignore IsActive. Lists for a brand or a shop contain
 * active rows only and are ordered by display name.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Tread (PCT) patterns and the shops' favourite treads. A favourite's barcode is its retreader
/// article number.
/// </summary>
internal class RetreadShopPctPatternRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : IRetreadShopPctPatternRepository
{
    /// <summary>
    /// Null when the shop has no undeleted favourite for that brand-pattern-width id.
    /// </summary>
    public Task<RetreadShopFavoritePCTMapping> GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(long retreadShopId, long pctBrandPatternWidthId)
        => dbFactory.ReadAsync(db => db.RetreadShopFavoritePCTMappings.FirstOrDefaultAsync(x =>
            x.RetreadShopId == retreadShopId && x.PCTBrandPatternWidthId == pctBrandPatternWidthId && !x.Deleted))!;

    public Task<PCTPatternMapping> GetPatternByIdAsync(long pctPatternId)
        => dbFactory.ReadAsync(db => db.PCTPatternMappings.FirstOrDefaultAsync(x => x.Id == pctPatternId && !x.Deleted))!;

    /// <summary>
    /// Ids that are missing or deleted are absent from the result, and an empty id list gives an
    /// empty result.
    /// </summary>
    public Task<List<PCTPatternMapping>> GetPatternsByIdAsync(List<long> pctPatternIds)
        => dbFactory.ReadAsync(db => db.PCTPatternMappings.Where(x => pctPatternIds.Contains(x.Id) && !x.Deleted).ToListAsync());

    public Task<List<PCTPatternMapping>> GetPatternsByBrandIdAsync(long brandId)
        => dbFactory.ReadAsync(db => db.PCTPatternMappings.Where(x => x.PCTBrandId == brandId && x.IsActive && !x.Deleted).OrderBy(x => x.DisplayName).ToListAsync());

    /// <summary>
    /// The whole active list is read first, then filtered in memory on RetreadShopIds, keeping the
    /// DisplayName order.
    /// </summary>
    public async Task<List<PCTPatternMapping>> GetPatternsForRetreadShopAsync(long retreadShopId)
        => (await dbFactory.ReadAsync(db => db.PCTPatternMappings.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.DisplayName).ToListAsync()))
            .Where(x => x.RetreadShopIds.Contains(retreadShopId)).ToList();

    /// <summary>
    /// A null filterByBarcode returns all of the shop's active favourites. An empty list returns
    /// none, because Contains never matches, and the comparison is against RetreaderArticleNumber.
    /// </summary>
    public Task<List<RetreadShopFavoritePCTMapping>> GetRetreadShopFavoritePCTMappingsAsync(long retreadShopId, List<string> filterByBarcode)
        => dbFactory.ReadAsync(db => db.RetreadShopFavoritePCTMappings
            .Where(x => x.RetreadShopId == retreadShopId && x.IsActive && !x.Deleted)
            .Where(x => filterByBarcode == null || filterByBarcode.Contains(x.RetreaderArticleNumber))
            .ToListAsync());
}
