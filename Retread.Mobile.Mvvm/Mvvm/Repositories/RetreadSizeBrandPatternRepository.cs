/*
 * Answers size, brand and pattern queries by having Rows read the matching flat size-brand-pattern
 * rows. Brands and Patterns then group those rows in memory into one entry per id, ordered by
 * name. Because each row is one size-brand-pattern combination, a brand appears in many rows, and
 * grouping removes the repeats.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Retread sizes, brands and patterns, read from the synced retread size-brand-pattern rows. Lookups
/// by id find any row that is not deleted; the lists for choosing leave out inactive brands and
/// patterns.
/// </summary>
internal class RetreadSizeBrandPatternRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : IRetreadSizeBrandPatternRepository
{
    /// <summary>
    /// Null when no undeleted row has the brand id; inactive brands are still found.
    /// </summary>
    public async Task<TireBrand> GetBrandByIdAsync(int brandId) => Brands(await Rows(x => x.BrandId == brandId)).FirstOrDefault()!;

    public async Task<List<TireBrand>> GetBrandsBySizeIdAsync(int sizeId) => Brands(await Rows(x => x.SizeId == sizeId, activeOnly: true));

    public async Task<TireSeries> GetPatternByIdAsync(int patternId) => Patterns(await Rows(x => x.PatternId == patternId)).FirstOrDefault()!;

    public async Task<List<TireSeries>> GetPatternsBySizeAndBrandIdAsync(int sizeId, long brandId)
        => Patterns(await Rows(x => x.SizeId == sizeId && x.BrandId == brandId, activeOnly: true));

    /// <summary>
    /// activeOnly is not set here, so sizes whose rows have only inactive brands or patterns still
    /// appear.
    /// </summary>
    public async Task<List<TireSize>> GetTireSizesAsync(List<int> sizeIds)
        => (await Rows(x => sizeIds.Contains(x.SizeId))).GroupBy(x => x.SizeId)
            .Select(x => new TireSize { Id = x.Key, Name = x.First().SizeName }).OrderBy(x => x.Name).ToList();

    /// <summary>
    /// activeOnly requires both the row's brand and its pattern to be active and undeleted, so a
    /// brand whose patterns are all inactive drops out of the choice lists.
    /// </summary>
    private Task<List<RetreadSizeBrandPattern>> Rows(Expression<Func<RetreadSizeBrandPattern, bool>> filter, bool activeOnly = false)
        => dbFactory.ReadAsync(db => db.RetreadSizeBrandPatterns
            .Where(x => !x.Deleted && (!activeOnly || (x.IsBrandActive && !x.IsBrandDeleted && x.IsPatternActive && !x.IsPatternDeleted)))
            .Where(filter).ToListAsync());

    /// <summary>
    /// Each group takes its name from its first row, so three rows of brand 7 yield a single
    /// TireBrand 7. The grouped id is cast to int for TireBrand.
    /// </summary>
    private static List<TireBrand> Brands(IEnumerable<RetreadSizeBrandPattern> rows)
        => rows.GroupBy(x => x.BrandId).Select(x => new TireBrand { Id = (int)x.Key, Name = x.First().BrandName }).OrderBy(x => x.Name).ToList();

    private static List<TireSeries> Patterns(IEnumerable<RetreadSizeBrandPattern> rows)
        => rows.GroupBy(x => x.PatternId).Select(x => new TireSeries { Id = (int)x.Key, Name = x.First().PatternName }).OrderBy(x => x.Name).ToList();
}
