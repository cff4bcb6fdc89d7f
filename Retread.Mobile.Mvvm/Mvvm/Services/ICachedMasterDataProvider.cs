/*
 * Declares lookups that turn master-data ids into display strings and related values. They are
 * grouped as account locations, accounts, auto-downloaded master data and API-only master data.
 * Single-id methods resolve one value per await, while the batch methods take many ids and return
 * a dictionary keyed by id. The interface extends IDisposable, so whoever owns a provider is
 * expected to dispose it.
 */
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

public interface ICachedMasterDataProvider : IDisposable
{
    // Account Locations
    Task<string> GetAccountLocationNameByIdAsync(long? accountLocationId, bool includeAccountNumber = true);
    Task<string> GetAccountLocationNumberByIdAsync(long? accountLocationId);
    Task<string> GetAccountLocationAddressLine1ByIdAsync(long? accountLocationId);
    Task<string> GetAccountLocationAddressLine2ByIdAsync(long? accountLocationId);
    Task<string> GetAccountLocationCityByIdAsync(long? accountLocationId);
    Task<string> GetAccountLocationRegionByIdAsync(long? accountLocationId);
    Task<string> GetAccountLocationPostalCodeByIdAsync(long? accountLocationId);
    /// <summary>
    /// Returns a nullable int rule id for a location; the account-level rule has its own method,
    /// GetScrappingRuleIdByAccountAsync.
    /// </summary>
    Task<int?> GetScrappingRuleIdByLocationAsync(long? accountLocationId);

    // Accounts
    Task<string> GetAccountNameByIdAsync(long? accountId, bool includeAccountNumber = false);
    Task<string> GetAccountAddressLine1ByIdAsync(long? accountId);
    Task<string> GetAccountAddressLine2ByIdAsync(long? accountId);
    Task<string> GetAccountCityByIdAsync(long? accountId);
    Task<string> GetAccountRegionByIdAsync(long? accountId);
    Task<string> GetAccountPostalCodeByIdAsync(long? accountId);
    Task<string> GetAccountTypeByIdAsync(long? accountId);
    Task<int?> GetScrappingRuleIdByAccountAsync(long? accountId);
    /// <summary>
    /// The nullable bool gives a third result besides true and false.
    /// </summary>
    Task<bool?> GetShowBuffedDiameterOnLabelByAccountAsync(long? accountId);

    // Auto-Downloaded Master Data
    Task<string> GetCasingStatusByIdAsync(long? statusId);
    Task<string> GetDotYearByIdAsync(long? dotYearId);
    Task<string> GetItemCodeByIdAsync(long? itemCodeId);
    Task<string> GetPCTWidthByIdAsync(long? pctWidthId);
    Task<string> GetRejectCauseAsync(int? rejectCauseId);
    Task<string> GetRetreadBrandByIdAsync(long? pctBrandId);
    Task<string> GetRetreadPatternByIdAsync(long? pctPatternId);
    Task<string> GetRetreadShopNameByIdAsync(long? shopId);
    Task<string> GetTireBrandByIdAsync(int? tireBrandId);
    Task<string> GetTirePatternByIdAsync(int? tirePatternId);
    /// <summary>
    /// Tire size and wheel type take a non-nullable int id, unlike the other auto-downloaded
    /// lookups. Callers must therefore handle a null id before calling.
    /// </summary>
    Task<string> GetTireSizeByIdAsync(int tireSizeId);
    Task<string> GetWheelTypeByIdAsync(int wheelTypeId);

    // API Only Master Data
    Task<string> GetCushionGumBarcodeByIdAsync(long? cushionGumId);
    Task<string> GetCushionGumNameByIdAsync(long? cushionGumId);
    /// <summary>
    /// The PCT lookups also need a non-nullable retread shop id, so each brand-pattern-width id is
    /// looked up together with a shop.
    /// </summary>
    Task<string> GetPCTBarcodeByIdAsync(long retreadShopId, long? pctBrandPatternWidthId);
    /// <summary>
    /// Returns the brand, pattern and width ids as a tuple of three nullable longs.
    /// </summary>
    Task<(long? pctBrandId, long? pctPatternId, long? pctWidthId)> GetPCTBrandPatternWidthByIdAsync(long retreadShopId, long? pctBrandPatternWidthId);

    // Batch lookups for performance optimization
    Task<Dictionary<int, string>> GetTireSizesByIdsAsync(IEnumerable<int> tireSizeIds);
    /// <summary>
    /// The tire batch lookups are keyed by int, matching the int ids of their single lookups; all
    /// the other batches are keyed by long. Ids in every batch are non-nullable, so null ids have
    /// to be dropped first.
    /// </summary>
    Task<Dictionary<int, string>> GetTireBrandsByIdsAsync(IEnumerable<int> tireBrandIds);
    Task<Dictionary<int, string>> GetTirePatternsByIdsAsync(IEnumerable<int> tirePatternIds);
    Task<Dictionary<long, string>> GetRetreadPatternsByIdsAsync(IEnumerable<long> pctPatternIds);
    Task<Dictionary<long, string>> GetPCTWidthsByIdsAsync(IEnumerable<long> pctWidthIds);
    Task<Dictionary<long, string>> GetDotYearsByIdsAsync(IEnumerable<long> dotYearIds);
    Task<Dictionary<long, string>> GetRetreadShopsByIdsAsync(IEnumerable<long> shopIds);
    Task<Dictionary<long, string>> GetCasingStatusesByIdsAsync(IEnumerable<long> statusIds);
    Task<Dictionary<long, string>> GetItemCodesByIdsAsync(IEnumerable<long> itemCodeIds);
    /// <summary>
    /// The includeAccountNumber defaults match the single-id versions: false for account names and
    /// true for account location names.
    /// </summary>
    Task<Dictionary<long, string>> GetAccountNamesByIdsAsync(IEnumerable<long> accountIds, bool includeAccountNumber = false);
    Task<Dictionary<long, string>> GetAccountLocationNamesByIdsAsync(IEnumerable<long> accountLocationIds, bool includeAccountNumber = true);
    Task<Dictionary<long, string>> GetAccountTypesByIdsAsync(IEnumerable<long> accountIds);
}
