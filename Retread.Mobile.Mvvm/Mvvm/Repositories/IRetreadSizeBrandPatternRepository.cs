/*
 * Resolves brands and patterns by id or by size and brand, and sizes from a list of ids.
 */
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IRetreadSizeBrandPatternRepository
{
    Task<TireBrand> GetBrandByIdAsync(int brandId);
    Task<List<TireBrand>> GetBrandsBySizeIdAsync(int sizeId);
    Task<TireSeries> GetPatternByIdAsync(int patternId);
    /// <summary>
    /// sizeId is an int while brandId is a long.
    /// </summary>
    Task<List<TireSeries>> GetPatternsBySizeAndBrandIdAsync(int sizeId, long brandId);    
    Task<List<TireSize>> GetTireSizesAsync(List<int> sizeIds);
}
