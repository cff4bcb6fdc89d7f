/*
 * Every lookup goes through Cached, which keys one dictionary by a kind label and the boxed id,
 * loads on the first miss and stores even a null answer. Lists that the service returns whole are
 * cached under id 0 and searched in memory. The account and location getters share one cached row
 * per id, read through the factory's ReadAsync helper. The batch methods run the single lookups
 * one after another over the distinct ids and drop the nulls, and Dispose only empties the
 * dictionary.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Names of master data by id, for screens that show many rows: each answer is kept until the
/// provider is disposed. The master data comes through the master-data service (localized), the
/// accounts and account locations from the local database. An unknown or null id gives null. A
/// name "with the account number" is "number - name".
/// </summary>
internal sealed class CachedMasterDataProvider(
    IMasterDataService masterDataService,
    ILocalizationManager localizationManager,
    IDbContextFactory<RetreadMobileDbContext> dbFactory) : ICachedMasterDataProvider
{
    /// <summary>
    /// The key is a kind label plus the id boxed as object, so the same number under different
    /// kinds, or as int versus long, gives different entries; a null value is a remembered miss,
    /// not an absent entry.
    /// </summary>
    private readonly Dictionary<(string Kind, object Id), object?> _cache = [];

    /// <summary>
    /// Locations include the account number by default, unlike accounts; an unknown location yields
    /// a null string despite the non-nullable return type.
    /// </summary>
    public async Task<string> GetAccountLocationNameByIdAsync(long? accountLocationId, bool includeAccountNumber = true)
        => await Location(accountLocationId) is { } x ? WithNumber(x.LocationName, x.SAPNumber, includeAccountNumber) : null!;

    /// <summary>
    /// All location getters read the same cached row, so a screen showing the name, number and
    /// address of one location reads the database once.
    /// </summary>
    public async Task<string> GetAccountLocationNumberByIdAsync(long? accountLocationId) => (await Location(accountLocationId))?.SAPNumber!;

    public async Task<string> GetAccountLocationAddressLine1ByIdAsync(long? accountLocationId) => (await Location(accountLocationId))?.AddressLine1!;

    public async Task<string> GetAccountLocationAddressLine2ByIdAsync(long? accountLocationId) => (await Location(accountLocationId))?.AddressLine2!;

    public async Task<string> GetAccountLocationCityByIdAsync(long? accountLocationId) => (await Location(accountLocationId))?.PlaceName!;

    public async Task<string> GetAccountLocationRegionByIdAsync(long? accountLocationId) => (await Location(accountLocationId))?.RegionName!;

    public async Task<string> GetAccountLocationPostalCodeByIdAsync(long? accountLocationId) => (await Location(accountLocationId))?.PostalCode!;

    /// <summary>
    /// Null when the location is unknown or has no rule; the account has its own rule, read by
    /// GetScrappingRuleIdByAccountAsync.
    /// </summary>
    public async Task<int?> GetScrappingRuleIdByLocationAsync(long? accountLocationId) => (await Location(accountLocationId))?.ScrappingRuleId;

    /// <summary>
    /// Account names come without the number unless asked; WithNumber sets the format.
    /// </summary>
    public async Task<string> GetAccountNameByIdAsync(long? accountId, bool includeAccountNumber = false)
        => await Account(accountId) is { } x ? WithNumber(x.Name, x.SAPNumber, includeAccountNumber) : null!;

    public async Task<string> GetAccountAddressLine1ByIdAsync(long? accountId) => (await Account(accountId))?.AddressLine1!;

    public async Task<string> GetAccountAddressLine2ByIdAsync(long? accountId) => (await Account(accountId))?.AddressLine2!;

    public async Task<string> GetAccountCityByIdAsync(long? accountId) => (await Account(accountId))?.PlaceName!;

    public async Task<string> GetAccountRegionByIdAsync(long? accountId) => (await Account(accountId))?.RegionName!;

    public async Task<string> GetAccountPostalCodeByIdAsync(long? accountId) => (await Account(accountId))?.PostalCode!;

    /// <summary>The account's type (AccountTypeIds), translated.</summary>
    public async Task<string> GetAccountTypeByIdAsync(long? accountId)
        => (await Account(accountId))?.AccountTypeId is byte type ? localizationManager.GetString(((AccountTypeIds)type).ToString()) : null!;

    public async Task<int?> GetScrappingRuleIdByAccountAsync(long? accountId) => (await Account(accountId))?.ScrappingRuleId;

    public async Task<bool?> GetShowBuffedDiameterOnLabelByAccountAsync(long? accountId) => (await Account(accountId))?.ShowBuffedDiameterOnLabel;

    /// <summary>
    /// The null-forgiving Value is reached only for a non-null id, since Cached returns before
    /// calling load when the id is null.
    /// </summary>
    public Task<string> GetCasingStatusByIdAsync(long? statusId)
        => Cached("status", statusId, async () => (await masterDataService.GetCasingStatusByIdAsync(statusId!.Value))?.Name);

    /// <summary>
    /// The full year list is fetched once and cached under id 0, then searched in memory; so even a
    /// null id loads the list, matches nothing and gives null.
    /// </summary>
    public async Task<string> GetDotYearByIdAsync(long? dotYearId)
        => (await Cached("dotyears", 0, async () => await masterDataService.GetDOTYearsAsync())).FirstOrDefault(x => x.Id == dotYearId)?.YearYYYY!;

    /// <summary>
    /// Same pattern as the years: one cached list of item codes, searched by id.
    /// </summary>
    public async Task<string> GetItemCodeByIdAsync(long? itemCodeId)
        => (await Cached("itemcodes", 0, async () => await masterDataService.GetItemCodesAsync())).FirstOrDefault(x => x.Id == itemCodeId)?.Code!;

    /// <summary>
    /// Asks the service with a one-element list and takes its first entry; an empty answer is
    /// cached as null.
    /// </summary>
    public Task<string> GetPCTWidthByIdAsync(long? pctWidthId)
        => Cached("width", pctWidthId, async () => (await masterDataService.GetPCTWidthsByIdAsync([pctWidthId])).FirstOrDefault()?.Name);

    public Task<string> GetRejectCauseAsync(int? rejectCauseId)
        => Cached("damage", rejectCauseId, async () => (await masterDataService.GetDamageByIdAsync(rejectCauseId))?.DisplayName);

    /// <summary>The tread (PCT) brand's name.</summary>
    public Task<string> GetRetreadBrandByIdAsync(long? pctBrandId)
        => Cached("pctbrand", pctBrandId, async () => (await masterDataService.GetPCTPatternsByBrandIdAsync((int)pctBrandId!.Value)).FirstOrDefault()?.PCTBrandName);

    /// <summary>The tread (PCT) pattern's name.</summary>
    public Task<string> GetRetreadPatternByIdAsync(long? pctPatternId)
        => Cached("pctpattern", pctPatternId, async () => (await masterDataService.GetPCTPatternByIdAsync(pctPatternId))?.DisplayName);

    public async Task<string> GetRetreadShopNameByIdAsync(long? shopId)
        => (await Cached("shops", 0, async () => await masterDataService.GetRetreadShopsAsync())).FirstOrDefault(x => x.Id == shopId)?.UniqueName!;

    public Task<string> GetTireBrandByIdAsync(int? tireBrandId)
        => Cached("brand", tireBrandId, async () => (await masterDataService.GetTireBrandByIdAsync(tireBrandId))?.Name);

    public Task<string> GetTirePatternByIdAsync(int? tirePatternId)
        => Cached("pattern", tirePatternId, async () => (await masterDataService.GetTireSeriesByIdAsync(tirePatternId))?.Name);

    /// <summary>
    /// Takes a non-nullable id, so it never short-circuits on null; that also lets
    /// GetTireSizesByIdsAsync pass it as a method group.
    /// </summary>
    public Task<string> GetTireSizeByIdAsync(int tireSizeId)
        => Cached("size", tireSizeId, async () => (await masterDataService.GetTireSizeByIdAsync(tireSizeId))?.Name);

    public async Task<string> GetWheelTypeByIdAsync(int wheelTypeId)
        => (await Cached("wheeltypes", 0, async () => await masterDataService.GetWheelTypesAsync())).FirstOrDefault(x => x.Id == wheelTypeId)?.Name!;

    /// <summary>A cushion gum's barcode is its unique code.</summary>
    public Task<string> GetCushionGumBarcodeByIdAsync(long? cushionGumId)
        => Cached("gumcode", cushionGumId, async () => (await masterDataService.GetCushionGumByIdAsync(cushionGumId!.Value))?.UniqueCode);

    /// <summary>
    /// Cached under a kind apart from the barcode's, so asking for both fetches the same gum twice.
    /// </summary>
    public Task<string> GetCushionGumNameByIdAsync(long? cushionGumId)
        => Cached("gumname", cushionGumId, async () => (await masterDataService.GetCushionGumByIdAsync(cushionGumId!.Value))?.DisplayName);

    /// <summary>A shop's favourite tread's barcode is its retreader article number.</summary>
    public Task<string> GetPCTBarcodeByIdAsync(long retreadShopId, long? pctBrandPatternWidthId)
        => Cached("pctcode", (retreadShopId, pctBrandPatternWidthId), async () => pctBrandPatternWidthId == null ? null
            : (await masterDataService.GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(retreadShopId, pctBrandPatternWidthId.Value))?.RetreaderArticleNumber);

    /// <summary>
    /// Not cached: each call asks the service again, and a null id skips the call and returns three
    /// nulls.
    /// </summary>
    public async Task<(long? pctBrandId, long? pctPatternId, long? pctWidthId)> GetPCTBrandPatternWidthByIdAsync(long retreadShopId, long? pctBrandPatternWidthId)
    {
        var favorite = pctBrandPatternWidthId == null ? null
            : await masterDataService.GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(retreadShopId, pctBrandPatternWidthId.Value);
        return (favorite?.PCTBrandId, favorite?.PCTPatternId, favorite?.PCTWidthId);
    }

    /// <summary>
    /// The batch methods run the single lookups, so batch and single calls fill and reuse the same
    /// cache entries.
    /// </summary>
    public Task<Dictionary<int, string>> GetTireSizesByIdsAsync(IEnumerable<int> tireSizeIds) => Batch(tireSizeIds, GetTireSizeByIdAsync);

    public Task<Dictionary<int, string>> GetTireBrandsByIdsAsync(IEnumerable<int> tireBrandIds) => Batch(tireBrandIds, x => GetTireBrandByIdAsync(x));

    public Task<Dictionary<int, string>> GetTirePatternsByIdsAsync(IEnumerable<int> tirePatternIds) => Batch(tirePatternIds, x => GetTirePatternByIdAsync(x));

    public Task<Dictionary<long, string>> GetRetreadPatternsByIdsAsync(IEnumerable<long> pctPatternIds) => Batch(pctPatternIds, x => GetRetreadPatternByIdAsync(x));

    public Task<Dictionary<long, string>> GetPCTWidthsByIdsAsync(IEnumerable<long> pctWidthIds) => Batch(pctWidthIds, x => GetPCTWidthByIdAsync(x));

    public Task<Dictionary<long, string>> GetDotYearsByIdsAsync(IEnumerable<long> dotYearIds) => Batch(dotYearIds, x => GetDotYearByIdAsync(x));

    public Task<Dictionary<long, string>> GetRetreadShopsByIdsAsync(IEnumerable<long> shopIds) => Batch(shopIds, x => GetRetreadShopNameByIdAsync(x));

    public Task<Dictionary<long, string>> GetCasingStatusesByIdsAsync(IEnumerable<long> statusIds) => Batch(statusIds, x => GetCasingStatusByIdAsync(x));

    public Task<Dictionary<long, string>> GetItemCodesByIdsAsync(IEnumerable<long> itemCodeIds) => Batch(itemCodeIds, x => GetItemCodeByIdAsync(x));

    public Task<Dictionary<long, string>> GetAccountNamesByIdsAsync(IEnumerable<long> accountIds, bool includeAccountNumber = false)
        => Batch(accountIds, x => GetAccountNameByIdAsync(x, includeAccountNumber));

    public Task<Dictionary<long, string>> GetAccountLocationNamesByIdsAsync(IEnumerable<long> accountLocationIds, bool includeAccountNumber = true)
        => Batch(accountLocationIds, x => GetAccountLocationNameByIdAsync(x, includeAccountNumber));

    public Task<Dictionary<long, string>> GetAccountTypesByIdsAsync(IEnumerable<long> accountIds) => Batch(accountIds, x => GetAccountTypeByIdAsync(x));

    /// <summary>
    /// Only empties the cache; the provider keeps working afterwards and refills it on demand.
    /// </summary>
    public void Dispose() => _cache.Clear();

    /// <summary>
    /// A deleted account counts as unknown, and that null answer is cached like any other.
    /// </summary>
    private Task<SearchableAccount> Account(long? accountId)
        => Cached("account", accountId, () => dbFactory.ReadAsync(db => db.Accounts.FirstOrDefaultAsync(x => x.Id == accountId && !x.Deleted)));

    private Task<SearchableAccountLocation> Location(long? accountLocationId)
        => Cached("location", accountLocationId, () => dbFactory.ReadAsync(db => db.AccountLocations.FirstOrDefaultAsync(x => x.Id == accountLocationId && !x.Deleted)));

    /// <summary>
    /// The generic loader behind every lookup. Example: Cached("size", 5, load) calls load on the
    /// first call and stores its answer under ("size", 5); a second call returns the stored value,
    /// even null, without calling load.
    /// </summary>
    private async Task<T> Cached<T>(string kind, object? id, Func<Task<T?>> load)
    {
        if (id == null)
        {
            // A null id is neither loaded nor cached and gives default of T, which is null for the
            // reference types used here.
            return default!;
        }

        if (!_cache.TryGetValue((kind, id), out var value))
        {
            // The entry is stored only after load completes, so a failing load leaves no entry and
            // the next call tries again.
            value = await load();
            _cache[(kind, id)] = value;
        }

        // Each kind label is used by one method only, so the stored object is always cast back to
        // the same T it was stored as.
        return (T)value!;
    }

    /// <summary>
    /// Example: name "North Depot" with number "40017" gives "40017 - North Depot"; a null or empty
    /// number, or includeNumber false, gives the name alone.
    /// </summary>
    private static string WithNumber(string name, string? number, bool includeNumber)
        => includeNumber && !string.IsNullOrEmpty(number) ? $"{number} - {name}" : name;

    private static async Task<Dictionary<TKey, string>> Batch<TKey>(IEnumerable<TKey> ids, Func<TKey, Task<string>> lookup)
        where TKey : notnull
    {
        var names = new Dictionary<TKey, string>();
        // Duplicate ids are looked up once, and each lookup is awaited in turn, so lookups never
        // overlap.
        foreach (var id in ids.Distinct())
        {
            // Unknown ids are left out: ids [3, 3, 8] where 8 is unknown give a dictionary holding
            // only key 3.
            if (await lookup(id) is { } name)
            {
                names[id] = name;
            }
        }

        return names;
    }
}
