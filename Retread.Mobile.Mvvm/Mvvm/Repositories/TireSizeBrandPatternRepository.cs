/*
 * Answers tire size, brand and series queries from the flat size-brand-pattern table. Rows reads
 * undeleted rows that match a filter, and Choices adds the active-brand-and-pattern rule. Sizes,
 * Brands and Series then group the rows in memory into one entry per id, ordered by name. The
 * shop-based methods read the current site from the user session on every call, so they follow a
 * site change without any reload.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Tire sizes, brands and series (patterns), read from the synced size-brand-pattern rows. Lookups
/// by id find any row that is not deleted; the lists for choosing leave out inactive brands and
/// patterns. "By shop" means the signed-in user's current site.
/// </summary>
internal class TireSizeBrandPatternRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory, IUserSessionService userSessionService)
    : ITireSizeBrandPatternRepository
{
    /// <summary>
    /// Goes through Choices, so a brand with only inactive patterns for this size is not offered.
    /// </summary>
    public async Task<List<TireBrand>> GetBrandsBySizeIdAsync(int sizeId) => Brands(await Choices(x => x.SizeId == sizeId));

    public async Task<List<TireSeries>> GetSeriesBySizeAndBrandIdAsync(int sizeId, long brandId)
        => Series(await Choices(x => x.SizeId == sizeId && x.BrandId == brandId));

    /// <summary>
    /// Null when no undeleted row has the size id.
    /// </summary>
    public async Task<TireSize> GetSizeByIdAsync(int sizeId) => Sizes(await Rows(x => x.SizeId == sizeId)).FirstOrDefault()!;

    public async Task<List<TireSize>> GetTireSizesAsync(List<int> sizeIds) => Sizes(await Rows(x => sizeIds.Contains(x.SizeId)));

    public async Task<List<TireSize>> GetTireSizesByShopIdAsync() => Sizes(await ForCurrentShop());

    /// <summary>
    /// Uses Rows rather than Choices, so inactive brands still resolve by id.
    /// </summary>
    public async Task<List<TireBrand>> GetTireBrandsAsync(List<int?> brandIds) => Brands(await Rows(x => brandIds.Contains(x.BrandId)));

    public async Task<List<TireSeries>> GetTireSeriesAsync(List<int?> patternIds) => Series(await Rows(x => patternIds.Contains(x.PatternId)));

    public async Task<TireBrand> GetBrandByIdAsync(int id) => Brands(await Rows(x => x.BrandId == id)).FirstOrDefault()!;

    public async Task<TireSeries> GetSeriesByIdAsync(int id) => Series(await Rows(x => x.PatternId == id)).FirstOrDefault()!;

    /// <summary>
    /// A single read for the current shop feeds all three groupings, so the three lists come from
    /// the same rows.
    /// </summary>
    public async Task<(List<TireSize> sizes, List<TireBrand> brands, List<TireSeries> series)> GetTireDataByRetreadShopIdAsync()
    {
        var rows = await ForCurrentShop();
        return (Sizes(rows), Brands(rows), Series(rows));
    }

    private async Task<List<TireSizeBrandPattern>> ForCurrentShop()
    {
        // Without a signed-in context the site id is null, which becomes 0 in the filter below.
        var shopId = userSessionService.CurrentUserContext?.SiteId;
        // All active rows are loaded (the filter is x => true) and then kept in memory when
        // RetreadShopIds contains the site. A row with null RetreadShopIds is dropped, because
        // comparing null with true gives false.
        return (await Choices(x => true)).Where(x => x.RetreadShopIds?.Contains(shopId ?? 0) == true).ToList();
    }

    private Task<List<TireSizeBrandPattern>> Choices(Expression<Func<TireSizeBrandPattern, bool>> filter) => Rows(filter, activeOnly: true);

    private Task<List<TireSizeBrandPattern>> Rows(Expression<Func<TireSizeBrandPattern, bool>> filter, bool activeOnly = false)
        => dbFactory.ReadAsync(db => db.TireSizeBrandPatterns
            .Where(x => !x.Deleted && (!activeOnly || (x.IsBrandActive && !x.IsBrandDeleted && x.IsPatternActive && !x.IsPatternDeleted)))
            .Where(filter).ToListAsync());

    /// <summary>
    /// Each group takes its name from its first row, so rows for size 5 under several brands
    /// collapse into a single TireSize 5.
    /// </summary>
    private static List<TireSize> Sizes(IEnumerable<TireSizeBrandPattern> rows)
        => rows.GroupBy(x => x.SizeId).Select(x => new TireSize { Id = x.Key, Name = x.First().SizeName }).OrderBy(x => x.Name).ToList();

    private static List<TireBrand> Brands(IEnumerable<TireSizeBrandPattern> rows)
        => rows.GroupBy(x => x.BrandId).Select(x => new TireBrand { Id = x.Key, Name = x.First().BrandName }).OrderBy(x => x.Name).ToList();

    private static List<TireSeries> Series(IEnumerable<TireSizeBrandPattern> rows)
        => rows.GroupBy(x => x.PatternId).Select(x => new TireSeries { Id = x.Key, Name = x.First().PatternName }).OrderBy(x => x.Name).ToList();
}
