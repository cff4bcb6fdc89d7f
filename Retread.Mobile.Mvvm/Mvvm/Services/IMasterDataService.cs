/*
 * Declares the reference-data contract the app reads from: shops, label printers, tire sizes,
 * brands, series, PCT patterns and widths, damages, casing grades, DOTs, favorites, cushion gums,
 * dispositions, claim data and services. RefreshMasterDataAsync reloads the data for a given
 * RetreadContext, and ClearUserDataAsync clears it. SyncInProgress is a read-only flag callers can
 * check. CheckAndHandleSchemaMigrationRefreshAsync reports a schema mismatch, and its remark asks
 * callers to run a refresh afterwards. Many getters take a localized flag that defaults to true,
 * and several single-item lookups accept nullable ids.
 */
using System.Linq.Expressions;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface IMasterDataService
{
    bool SyncInProgress { get; }

    Task ClearUserDataAsync();

    Task<bool> DataRefreshRequiredAsync();

    /// <summary>
    /// The filter is an expression tree rather than a plain delegate, so an implementation can hand
    /// it to a LINQ query provider. It defaults to null, so callers may omit it.
    /// </summary>
    Task<List<RetreadShop>> GetRetreadShopsAsync(
        Expression<Func<RetreadShop, bool>> predicate = null);

    Task<List<RetreadShopPrinter>> GetLabelPrintersAsync();

    Task<List<RetreadShopPrinter>> GetLabelPrintersForRetreadShopAsync(long shopId);

    Task<bool> HasLabelPrinterAsync();

    Task<List<ScpPreference>> GetScpPreferencesAsync(bool localized = true);

    Task<List<WheelType>> GetWheelTypesAsync(bool localized = true);

    /// <summary>
    /// The explicit public modifier has the same effect as the implicit accessibility of the other
    /// members of this interface.
    /// </summary>
    public Task<List<Collector>> GetCollectorsForRetreadShopAsync(long retreadShopId);

    Task<List<Language>> GetLanguagesAsync();

    /// <summary>
    /// The id is nullable, so callers can pass a record's optional collector reference straight
    /// through.
    /// </summary>
    Task<Collector> GetCollectorByIdAsync(long? collectorId);

    /// <summary>
    /// The progress callback receives a string and two ints. The token defaults to none, so callers
    /// that cannot cancel may omit it.
    /// </summary>
    Task RefreshMasterDataAsync(
        RetreadContext currentUserContext,
        Action<string, int, int> onProgress,
        CancellationToken cancellationToken = default);

    Task<List<ItemCode>> GetItemCodesAsync(bool localized = true);

    Task<List<TireSize>> GetTireSizesAsync(long retreadShopId);

    /// <summary>
    /// Unlike GetTireSizesAsync, this takes no shop id, so any shop filter must come from state the
    /// implementation holds.
    /// </summary>
    Task<List<TireSize>> GetTireSizesByShopIdAsync();

    Task<bool> HasTireSizesAsync(long retreadShopId);

    /// <summary>
    /// Size ids are int here, while the related brand calls take brand ids as long. An int brand id
    /// converts implicitly to long.
    /// </summary>
    Task<List<TireBrand>> GetTireBrandsBySizeAsync(int sizeId);

    /// <summary>
    /// This is the second step of a size-then-brand narrowing: the size id from GetTireSizesAsync
    /// and a brand id from GetTireBrandsBySizeAsync select the series.
    /// </summary>
    Task<List<TireSeries>> GetTireSeriesBySizeAndBrandAsync(int sizeId, long brandId);

    Task<List<PCTPatternMapping>> GetPCTPatternsByRetreadShopAsync(long retreadShopId);

    /// <summary>
    /// This mirrors GetTireBrandsBySizeAsync but for retread brands. It also returns TireBrand, so
    /// both lists share one model type.
    /// </summary>
    Task<List<TireBrand>> GetRetreadBrandsBySizeAsync(int sizeId);

    Task<List<TireSeries>> GetRetreadPatternsBySizeAndBrandAsync(int sizeId, long brandId);

    Task<List<LocalizedDamage>> GetTireRemovalReasonsAsync(bool localized = true);

    /// <summary>
    /// Unlike the removal reasons, reject conditions are scoped to a shop id.
    /// </summary>
    Task<List<LocalizedDamage>> GetTireRejectConditionsAsync(long retreadShopId, bool localized = true);

    Task<List<RetreaderCasingGrade>> GetCasingGradesAsync();

    Task<CasingStatus> GetCasingStatusByIdAsync(long id, bool localized = true);

    Task<List<DealerDOT>> GetDealerDOTsAsync();

    Task<List<DOTYear>> GetDOTYearsAsync();

    Task<Station> GetStationByNameAsync(string name);

    Task<TireSize> GetTireSizeByIdAsync(int tireSizeId);

    /// <summary>
    /// The batch form takes a list of ids, so a caller needs one call instead of one per id.
    /// </summary>
    Task<List<TireSize>> GetTireSizesByIdAsync(List<int> tireSizeIds);

    Task<TireBrand> GetTireBrandByIdAsync(int? tireBrandId);

    /// <summary>
    /// The ids are nullable ints, matching GetTireBrandByIdAsync, so optional brand references can
    /// be collected without unwrapping.
    /// </summary>
    Task<List<TireBrand>> GetTireBrandsByIdAsync(List<int?> tireBrandIds);

    Task<TireSeries> GetTireSeriesByIdAsync(int? tirePatternId);

    /// <summary>
    /// This overloads the single-id method, and the overload is chosen by argument type: int? or
    /// List&lt;int?&gt;.
    /// </summary>
    Task<List<TireSeries>> GetTireSeriesByIdAsync(List<int?> tirePatternIds);

    Task<PCTPatternMapping> GetPCTPatternByIdAsync(long? pctPatternId);

    Task<List<PCTPatternMapping>> GetPCTPatternsByIdAsync(List<long?> pctPatternIds);

    Task<List<PCTPatternMapping>> GetPCTPatternsByBrandIdAsync(int brandId);

    /// <summary>
    /// Width ids are nullable longs, like the PCT pattern ids.
    /// </summary>
    Task<List<PCTWidth>> GetPCTWidthsByIdAsync(List<long?> pctWidthIds);

    Task<List<PCTWidth>> GetPCTWidthsByPatternIdAsync(long pctPatternId);

    Task<TireBrand> GetRetreadBrandByIdAsync(int? retreadBrandId);

    Task<TireSeries> GetRetreadPatternByIdAsync(int? retreadPatternId);

    Task<LocalizedDamage> GetDamageByIdAsync(int? id, bool localized = true);

    Task<RetreaderCasingGrade> GetCasingGradeByNameAsync(string grade);

    Task<DealerDOT> GetDealerDOTByIdAsync(int? dealerDOTId);

    Task<DealerDOT> GetDealerDOTByRetreadShopIdAsync(long retreadShopId);

    Task<List<DealerDOT>> GetDealerDOTsForCurrentUserAsync();

    /// <summary>
    /// Gets all available user favorite tire sizes (filtered by account location if provided).
    /// </summary>
    Task<List<UserFavoriteTireSize>> GetUserFavoriteTireSizesAsync(long? accountLocationId);

    /// <summary>
    /// Gets user favorite tire brands filtered by account location.
    /// </summary>
    Task<List<UserFavoriteTireBrand>> GetUserFavoriteTireBrandsAsync(long? accountLocationId);

    /// <summary>
    /// Gets user favorite tire patterns filtered by account location.
    /// </summary>
    Task<List<UserFavoriteTirePattern>> GetUserFavoriteTirePatternsAsync(long? accountLocationId);

    Task<List<Disposition>> GetDispositionsAsync();

    /// <summary>
    /// Each result pairs a CushionGum with its shop favorite mapping as a named tuple.
    /// filterByBarcode defaults to null, so it can be omitted.
    /// </summary>
    Task<List<(CushionGum cushionGum, RetreadShopFavoriteCushionGumMapping favoriteInfo)>> GetCushionGumsForRetreadShopAsync(
        long retreadShopId,
        List<string> filterByBarcode = null);

    Task<CushionGum> GetCushionGumByIdAsync(long cushionGumId);

    Task<List<RetreadShopFavoritePCTMapping>> GetRetreadShopFavoritePCTMappingsAsync(
        long retreadShopId,
        List<string> filterByBarcode = null);

    /// <summary>
    /// This finds one favorite mapping within a shop by a combined PCT brand-pattern-width id.
    /// </summary>
    Task<RetreadShopFavoritePCTMapping> GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(
        long retreadShopId,
        long pctBrandPatternWidthId);

    /// <summary>
    /// The three lists come back together as a named tuple. No shop id is passed, as with
    /// GetTireSizesByShopIdAsync.
    /// </summary>
    Task<(List<TireSize> TireSizes, List<TireBrand> TireBrands, List<TireSeries> TireSeries)>
        GetTireDataByRetreadShopIdAsync();

    Task<List<RetreaderCasingService>> GetRetreaderServicesAsync();

    /// <summary>
    /// Checks if any retreader services exist without loading the full list
    /// </summary>
    Task<bool> HasAnyRetreaderServicesAsync();

    /// <summary>
    /// Syncs local schema version with synced schema version. Returns true if there was a mismatch.
    /// </summary>
    /// <remarks>
    /// When this returns true, the app should call RefreshMasterDataAsync to populate the new schema.
    /// </remarks>
    Task<bool> CheckAndHandleSchemaMigrationRefreshAsync();

    Task<List<ClaimAdjustmentType>> GetClaimAdjustmentTypesAsync();

    Task<List<DamageCategory>> GetDamageCategoriesAsync(bool localized = true);

    /// <summary>
    /// The category is a byte, so only values from 0 to 255 can be passed.
    /// </summary>
    Task<List<LocalizedDamage>> GetTireFailureInformationByCategoryAsync(byte damageCauseCategory, bool localized = true);

    Task<Claim> GetClaimByCasingIdAsync(long casingId);
}
