/*
 * Looks up PCT pattern mappings by id, id list, brand or shop, and a shop's favorite PCT mappings.
 */
using static Retread.Mobile.Api.Models.Constants.APIConstants;

using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface IRetreadShopPctPatternRepository
    {
        Task<RetreadShopFavoritePCTMapping> GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(long retreadShopId, long pctBrandPatternWidthId);        
        Task<PCTPatternMapping> GetPatternByIdAsync(long pctPatternId);
        Task<List<PCTPatternMapping>> GetPatternsByIdAsync(List<long> pctPatternIds);
        Task<List<PCTPatternMapping>> GetPatternsByBrandIdAsync(long brandId);        
        Task<List<PCTPatternMapping>> GetPatternsForRetreadShopAsync(long retreadShopId);
        /// <summary>
        /// filterByBarcode is a list of strings used to narrow the favorites returned for the shop.
        /// </summary>
        Task<List<RetreadShopFavoritePCTMapping>> GetRetreadShopFavoritePCTMappingsAsync(long retreadShopId, List<string> filterByBarcode);
    }
}
