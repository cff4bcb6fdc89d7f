/*
 * Resolves tire sizes, brands and series by id, by size and brand, or in one combined call.
 */
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface ITireSizeBrandPatternRepository
{
    Task<List<TireBrand>> GetBrandsBySizeIdAsync(int sizeId);
    Task<List<TireSeries>> GetSeriesBySizeAndBrandIdAsync(int sizeId, long brandId);
    Task<TireSize> GetSizeByIdAsync(int sizeId);
    /// <summary>
    /// Size lookups take a list of int, while brand and series lookups take lists of int? ids.
    /// </summary>
    Task<List<TireSize>> GetTireSizesAsync(List<int> sizeIds);
    /// <summary>
    /// Takes no shop id argument.
    /// </summary>
    Task<List<TireSize>> GetTireSizesByShopIdAsync();
    Task<List<TireBrand>> GetTireBrandsAsync(List<int?> brandIds);
    Task<List<TireSeries>> GetTireSeriesAsync(List<int?> patternIds);
    Task<TireBrand> GetBrandByIdAsync(int id);
    Task<TireSeries> GetSeriesByIdAsync(int id);
    /// <summary>
    /// Returns sizes, brands and series together as one tuple, and takes no arguments.
    /// </summary>
    Task<(List<TireSize> sizes, List<TireBrand> brands, List<TireSeries> series)> GetTireDataByRetreadShopIdAsync();
}
