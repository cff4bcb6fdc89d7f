/*
 * Keeps the device's copy of master data and reads it back. RefreshMasterDataAsync runs every
 * injected ISupportMasterDataSync in turn. The getters read through the repositories, or through
 * short-lived contexts from dbFactory. Refresh state lives in settings across runs: a pending flag
 * that is raised before the pulls and cleared only after all of them finish, and the time of the
 * last full refresh; DataRefreshRequiredAsync reads both.
 * CheckAndHandleSchemaMigrationRefreshAsync wipes the sync metadata and raises the pending flag,
 * so it belongs before a refresh. Getters that take localized send their names through the private
 * Localize overloads, which either ask the localization manager or return the text unchanged.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The master data: RefreshMasterDataAsync pulls every set from the API into the local database
/// (each from where its last pull ended), and the getters read it back from there. Localized
/// names come from the user's translations: a ResourceId where the row has one, else the row's
/// code or name in the translation set named after its type ("2202:Damage").
/// </summary>
internal class MasterDataService(
    ISettingsService settingsService,
    ILocalizationManager localizationManager,
    IUserSessionService userSessionService,
    IRetreadShopRepository retreadShopRepository,
    ITireSizeBrandPatternRepository tireSizeBrandPatternRepository,
    IRetreadSizeBrandPatternRepository retreadSizeBrandPatternRepository,
    IRetreaderCasingGradeRepository retreaderCasingGradeRepository,
    IRetreadShopPctPatternRepository retreadShopPctPatternRepository,
    IUserFavoriteRepository userFavoriteRepository,
    IMasterDataRepository masterDataRepository,
    IUserRepository userRepository,
    ILanguageRepository languageRepository,
    IEnumerable<ISupportMasterDataSync> masterData,
    IDbContextFactory<RetreadMobileDbContext> dbFactory) : IMasterDataService
{
    /// <summary>
    /// Set only while RefreshMasterDataAsync runs. It is reset in that method's finally block, so
    /// it drops back to false even when a pull throws or is cancelled.
    /// </summary>
    public bool SyncInProgress { get; private set; }

    /// <summary>
    /// Purges, one after another, only the parts that mark themselves as user data; every other set
    /// stays in the local database.
    /// </summary>
    public async Task ClearUserDataAsync()
    {
        foreach (var part in masterData.Where(x => x.IsUserData))
        {
            await part.PurgeAsync();
        }
    }

    /// <summary>True before the first refresh, and while one is pending: one failed, or the schema changed.</summary>
    public async Task<bool> DataRefreshRequiredAsync()
        => await settingsService.GetMasterDataRefreshPendingAsync() || await settingsService.GetLastMasterDataRefreshAsync() == null;

    /// <summary>
    /// A null predicate becomes one that accepts every row, so callers can leave it out to get all
    /// shops.
    /// </summary>
    public Task<List<RetreadShop>> GetRetreadShopsAsync(Expression<Func<RetreadShop, bool>> predicate = null!)
        => retreadShopRepository.GetRetreadShopsAsync(predicate ?? (x => true));

    public Task<List<RetreadShopPrinter>> GetLabelPrintersAsync() => retreadShopRepository.GetPrintersAsync();

    public Task<List<RetreadShopPrinter>> GetLabelPrintersForRetreadShopAsync(long shopId) => retreadShopRepository.GetPrintersForRetreadShopAsync(shopId);

    public Task<bool> HasLabelPrinterAsync() => retreadShopRepository.HasPrinterAsync();

    /// <summary>
    /// Each row's Name is overwritten in place with the translation of its ResourceId, with the
    /// stored name as fallback. With localized false the names stay as stored; GetWheelTypesAsync
    /// below works the same way.
    /// </summary>
    public async Task<List<ScpPreference>> GetScpPreferencesAsync(bool localized = true)
        => (await masterDataRepository.GetScpPreferencesAsync()).Select(x => { x.Name = Localize(x.ResourceId, x.Name, localized); return x; }).ToList();

    public async Task<List<WheelType>> GetWheelTypesAsync(bool localized = true)
        => (await masterDataRepository.GetWheelTypesAsync()).Select(x => { x.Name = Localize(x.ResourceId, x.Name, localized); return x; }).ToList();

    public Task<List<Collector>> GetCollectorsForRetreadShopAsync(long retreadShopId) => userRepository.GetCollectorsAsync(retreadShopId);

    public Task<List<Language>> GetLanguagesAsync() => languageRepository.GetLanguagesAsync();

    public Task<Collector> GetCollectorByIdAsync(long? collectorId) => userRepository.GetCollectorByIdAsync(collectorId);

    /// <summary>
    /// Pulls the sets one after the other, reporting each (its text, its number, the count). Until
    /// all are in, a refresh stays pending.
    /// </summary>
    public async Task RefreshMasterDataAsync(RetreadContext currentUserContext, Action<string, int, int> onProgress, CancellationToken cancellationToken = default)
    {
        // The enumerable is materialized once, so the progress total and the loop index refer to
        // the same list of parts.
        var parts = masterData.ToList();
        SyncInProgress = true;
        try
        {
            // The flag is raised before any pull. If a part throws or the token is cancelled, it
            // stays true and DataRefreshRequiredAsync keeps asking for another refresh.
            await settingsService.SetMasterDataRefreshPendingAsync(true);
            for (var i = 0; i < parts.Count; i++)
            {
                // Progress is reported before each part runs, with a 1-based position: with three
                // parts the calls read 1/3, 2/3, 3/3. A null callback is skipped.
                onProgress?.Invoke(localizationManager.GetString(parts[i].StatusMessageKey), i + 1, parts.Count);
                await parts[i].PullAsync(currentUserContext, cancellationToken);
            }

            // The timestamp is written before the flag is cleared, so a failure between the two
            // still leaves the refresh pending.
            await settingsService.SetLastMasterDataRefreshAsync(DateTimeOffset.Now);
            await settingsService.SetMasterDataRefreshPendingAsync(false);
        }
        finally
        {
            SyncInProgress = false;
        }
    }

    /// <summary>
    /// Item codes are translated by their Code in the ItemCode translation set, with the stored
    /// description as fallback.
    /// </summary>
    public async Task<List<ItemCode>> GetItemCodesAsync(bool localized = true)
        => (await masterDataRepository.GetItemCodesAsync()).Select(x => { x.Description = Localize(x.Code, nameof(ItemCode), x.Description, localized); return x; }).ToList();

    /// <summary>The sizes the shop's tire size map names.</summary>
    public async Task<List<TireSize>> GetTireSizesAsync(long retreadShopId)
        => await tireSizeBrandPatternRepository.GetTireSizesAsync(await retreadShopRepository.GetTireSizesForRetreadShopAsync(retreadShopId));

    public Task<List<TireSize>> GetTireSizesByShopIdAsync() => tireSizeBrandPatternRepository.GetTireSizesByShopIdAsync();

    /// <summary>
    /// Reuses GetTireSizesAsync, so only sizes the shop's map names count; a shop with an empty map
    /// gives false.
    /// </summary>
    public async Task<bool> HasTireSizesAsync(long retreadShopId) => (await GetTireSizesAsync(retreadShopId)).Count > 0;

    public Task<List<TireBrand>> GetTireBrandsBySizeAsync(int sizeId) => tireSizeBrandPatternRepository.GetBrandsBySizeIdAsync(sizeId);

    public Task<List<TireSeries>> GetTireSeriesBySizeAndBrandAsync(int sizeId, long brandId)
        => tireSizeBrandPatternRepository.GetSeriesBySizeAndBrandIdAsync(sizeId, brandId);

    public Task<List<PCTPatternMapping>> GetPCTPatternsByRetreadShopAsync(long retreadShopId)
        => retreadShopPctPatternRepository.GetPatternsForRetreadShopAsync(retreadShopId);

    public Task<List<TireBrand>> GetRetreadBrandsBySizeAsync(int sizeId) => retreadSizeBrandPatternRepository.GetBrandsBySizeIdAsync(sizeId);

    public Task<List<TireSeries>> GetRetreadPatternsBySizeAndBrandAsync(int sizeId, long brandId)
        => retreadSizeBrandPatternRepository.GetPatternsBySizeAndBrandIdAsync(sizeId, brandId);

    /// <summary>
    /// Only active, undeleted removal reasons are read; Localize then orders them by code and
    /// builds their display names.
    /// </summary>
    public async Task<List<LocalizedDamage>> GetTireRemovalReasonsAsync(bool localized = true)
        => Localize(await dbFactory.ReadAsync(db => db.TireRemovalReasons.Where(x => x.IsTireRemovalReason && x.IsActive && !x.Deleted).ToListAsync()), localized);

    /// <summary>
    /// The shop filter runs in memory after the query, on each condition's RetreadShopIds. A
    /// condition that does not list the shop is dropped, even when it is active.
    /// </summary>
    public async Task<List<LocalizedDamage>> GetTireRejectConditionsAsync(long retreadShopId, bool localized = true)
        => Localize((await dbFactory.ReadAsync(db => db.RetreadRejectConditions.Where(x => x.IsRetreadRejectCondition && x.IsActive && !x.Deleted).ToListAsync()))
            .Where(x => x.RetreadShopIds.Contains(retreadShopId)), localized);

    public Task<List<RetreaderCasingGrade>> GetCasingGradesAsync() => retreaderCasingGradeRepository.GetRetreaderCasingGradesAsync();

    public async Task<CasingStatus> GetCasingStatusByIdAsync(long id, bool localized = true)
    {
        var status = await masterDataRepository.GetCasingStatusAsync(id);
        if (status != null)
        {
            // The stored name serves both as the key in the CasingStatus set and as the fallback,
            // so an untranslated status keeps its name. A missing status is returned as null
            // without localizing.
            status.Name = Localize(status.Name!, nameof(CasingStatus), status.Name!, localized);
        }

        return status!;
    }

    /// <summary>
    /// Active, undeleted dealers sorted by name; GetDealerDOTsForCurrentUserAsync narrows this same
    /// list.
    /// </summary>
    public Task<List<DealerDOT>> GetDealerDOTsAsync()
        => dbFactory.ReadAsync(db => db.DealerDOTs.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Name).ToListAsync());

    public Task<List<DOTYear>> GetDOTYearsAsync() => masterDataRepository.GetDOTYearsAsync();

    public Task<Station> GetStationByNameAsync(string name) => masterDataRepository.GetStationByNameAsync(name);

    public Task<TireSize> GetTireSizeByIdAsync(int tireSizeId) => tireSizeBrandPatternRepository.GetSizeByIdAsync(tireSizeId);

    public Task<List<TireSize>> GetTireSizesByIdAsync(List<int> tireSizeIds) => tireSizeBrandPatternRepository.GetTireSizesAsync(tireSizeIds);

    /// <summary>
    /// A null id returns null without a repository call. The other single-id getters that take a
    /// nullable id follow the same pattern.
    /// </summary>
    public async Task<TireBrand> GetTireBrandByIdAsync(int? tireBrandId)
        => tireBrandId == null ? null! : await tireSizeBrandPatternRepository.GetBrandByIdAsync(tireBrandId.Value);

    public Task<List<TireBrand>> GetTireBrandsByIdAsync(List<int?> tireBrandIds) => tireSizeBrandPatternRepository.GetTireBrandsAsync(tireBrandIds);

    public async Task<TireSeries> GetTireSeriesByIdAsync(int? tirePatternId)
        => tirePatternId == null ? null! : await tireSizeBrandPatternRepository.GetSeriesByIdAsync(tirePatternId.Value);

    public Task<List<TireSeries>> GetTireSeriesByIdAsync(List<int?> tirePatternIds) => tireSizeBrandPatternRepository.GetTireSeriesAsync(tirePatternIds);

    public async Task<PCTPatternMapping> GetPCTPatternByIdAsync(long? pctPatternId)
        => pctPatternId == null ? null! : await retreadShopPctPatternRepository.GetPatternByIdAsync(pctPatternId.Value);

    /// <summary>
    /// Null ids are dropped with OfType&lt;long&gt; before the lookup, so [1, null, 3] asks only
    /// for 1 and 3.
    /// </summary>
    public Task<List<PCTPatternMapping>> GetPCTPatternsByIdAsync(List<long?> pctPatternIds)
        => retreadShopPctPatternRepository.GetPatternsByIdAsync(pctPatternIds.OfType<long>().ToList());

    public Task<List<PCTPatternMapping>> GetPCTPatternsByBrandIdAsync(int brandId) => retreadShopPctPatternRepository.GetPatternsByBrandIdAsync(brandId);

    public Task<List<PCTWidth>> GetPCTWidthsByIdAsync(List<long?> pctWidthIds) => masterDataRepository.GetPCTWidthsByIdAsync(pctWidthIds.OfType<long>().ToList());

    public Task<List<PCTWidth>> GetPCTWidthsByPatternIdAsync(long pctPatternId) => masterDataRepository.GetPCTWidthsByPatternIdAsync(pctPatternId);

    public async Task<TireBrand> GetRetreadBrandByIdAsync(int? retreadBrandId)
        => retreadBrandId == null ? null! : await retreadSizeBrandPatternRepository.GetBrandByIdAsync(retreadBrandId.Value);

    public async Task<TireSeries> GetRetreadPatternByIdAsync(int? retreadPatternId)
        => retreadPatternId == null ? null! : await retreadSizeBrandPatternRepository.GetPatternByIdAsync(retreadPatternId.Value);

    /// <summary>Any damage: a removal reason, a reject condition or a claim failure.</summary>
    public async Task<LocalizedDamage> GetDamageByIdAsync(int? id, bool localized = true)
        => id == null ? null! : Localize(await dbFactory.ReadAsync(db => db.Set<Damage>().Where(x => x.Id == id && !x.Deleted).ToListAsync()), localized).FirstOrDefault()!;

    public Task<RetreaderCasingGrade> GetCasingGradeByNameAsync(string grade) => retreaderCasingGradeRepository.GetRetreaderCasingGradeByNameAsync(grade);

    /// <summary>
    /// Matches on id and Deleted only, with no IsActive check, so an inactive dealer that is not
    /// deleted still comes back.
    /// </summary>
    public Task<DealerDOT> GetDealerDOTByIdAsync(int? dealerDOTId)
        => dbFactory.ReadAsync(db => db.DealerDOTs.FirstOrDefaultAsync(x => x.Id == dealerDOTId && !x.Deleted))!;

    /// <summary>
    /// Returns the first active, undeleted dealer tied to the shop, or null when the shop has none.
    /// </summary>
    public Task<DealerDOT> GetDealerDOTByRetreadShopIdAsync(long retreadShopId)
        => dbFactory.ReadAsync(db => db.DealerDOTs.FirstOrDefaultAsync(x => x.RetreadShopId == retreadShopId && x.IsActive && !x.Deleted))!;

    /// <summary>The dealers of the shops the signed-in user may work for.</summary>
    public async Task<List<DealerDOT>> GetDealerDOTsForCurrentUserAsync()
    {
        // When there is no session, no user or no shop list, the ids are empty and so is the
        // result.
        var shopIds = userSessionService.CurrentUserContext?.User?.RetreadShopIds ?? [];
        // The shop filter runs in memory over all active dealers; a dealer without a RetreadShopId
        // never matches.
        return (await GetDealerDOTsAsync()).Where(x => x.RetreadShopId is long shopId && shopIds.Contains(shopId)).ToList();
    }

    /// <summary>
    /// With a location, the repository chooses the rows. Without one, every active favourite size
    /// is returned ordered by Rank, whatever its location. The brand and pattern getters below do
    /// the same.
    /// </summary>
    public async Task<List<UserFavoriteTireSize>> GetUserFavoriteTireSizesAsync(long? accountLocationId)
        => accountLocationId is long id
            ? await userFavoriteRepository.GetFavoriteTireSizesByAccountLocationIdAsync(id)
            : await dbFactory.ReadAsync(db => db.UserFavoriteTireSizes.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Rank).ToListAsync());

    public async Task<List<UserFavoriteTireBrand>> GetUserFavoriteTireBrandsAsync(long? accountLocationId)
        => accountLocationId is long id
            ? await userFavoriteRepository.GetFavoriteTireBrandsByAccountLocationIdAsync(id)
            : await dbFactory.ReadAsync(db => db.UserFavoriteTireBrands.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Rank).ToListAsync());

    public async Task<List<UserFavoriteTirePattern>> GetUserFavoriteTirePatternsAsync(long? accountLocationId)
        => accountLocationId is long id
            ? await userFavoriteRepository.GetFavoriteTirePatternsByAccountLocationIdAsync(id)
            : await dbFactory.ReadAsync(db => db.UserFavoriteTirePatterns.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Rank).ToListAsync());

    public Task<List<Disposition>> GetDispositionsAsync() => masterDataRepository.GetDispositionsAsync();

    /// <summary>The shop's favourite cushion gums, each with its favourite row; a gum's barcode is its unique code.</summary>
    public async Task<List<(CushionGum cushionGum, RetreadShopFavoriteCushionGumMapping favoriteInfo)>> GetCushionGumsForRetreadShopAsync(
        long retreadShopId, List<string> filterByBarcode = null!)
    {
        // Takes two reads: first the shop's active favourite rows, then the gums those rows point
        // to.
        var favorites = await dbFactory.ReadAsync(db => db.RetreadShopFavoriteCushionGumMappings
            .Where(x => x.RetreadShopId == retreadShopId && x.IsActive && !x.Deleted).ToListAsync());
        var ids = favorites.Select(x => x.CushionGumId).ToList();
        // A null filter lets every gum through. A list keeps only gums whose UniqueCode is in it,
        // so an empty list returns nothing.
        var gums = await dbFactory.ReadAsync(db => db.CushionGums
            .Where(x => ids.Contains(x.Id) && x.IsActive && !x.Deleted)
            .Where(x => filterByBarcode == null || filterByBarcode.Contains(x.UniqueCode!))
            .OrderBy(x => x.DisplayName).ToListAsync());
        // Each gum is paired with the first favourite row that names it. First cannot fail,
        // because every gum id was taken from the favourites.
        return gums.Select(x => (x, favorites.First(f => f.CushionGumId == x.Id))).ToList();
    }

    public Task<CushionGum> GetCushionGumByIdAsync(long cushionGumId)
        => dbFactory.ReadAsync(db => db.CushionGums.FirstOrDefaultAsync(x => x.Id == cushionGumId && !x.Deleted))!;

    public Task<List<RetreadShopFavoritePCTMapping>> GetRetreadShopFavoritePCTMappingsAsync(long retreadShopId, List<string> filterByBarcode = null!)
        => retreadShopPctPatternRepository.GetRetreadShopFavoritePCTMappingsAsync(retreadShopId, filterByBarcode);

    public Task<RetreadShopFavoritePCTMapping> GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(long retreadShopId, long pctBrandPatternWidthId)
        => retreadShopPctPatternRepository.GetFavoritePCTMappingByPCTBrandPatternWidthIdAsync(retreadShopId, pctBrandPatternWidthId);

    public async Task<(List<TireSize> TireSizes, List<TireBrand> TireBrands, List<TireSeries> TireSeries)> GetTireDataByRetreadShopIdAsync()
        => await tireSizeBrandPatternRepository.GetTireDataByRetreadShopIdAsync();

    public Task<List<RetreaderCasingService>> GetRetreaderServicesAsync() => masterDataRepository.GetRetreaderServicesAsync();

    public Task<bool> HasAnyRetreaderServicesAsync() => masterDataRepository.HasAnyRetreaderServicesAsync();

    /// <summary>
    /// After the migrations changed the schema, the synced rows may lack the new columns: every
    /// set's delta token is dropped, so the next refresh pulls all rows again.
    /// </summary>
    public async Task<bool> CheckAndHandleSchemaMigrationRefreshAsync()
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // Once the completed flag is set, the method does nothing and returns false.
        if (await settingsService.GetSchemaMigrationCompletedAsync())
        {
            return false;
        }

        // Deletes all sync metadata in one statement, without loading the rows.
        await db.SyncMetadata.ExecuteDeleteAsync();
        // The pending flag keeps DataRefreshRequiredAsync true until a full refresh finishes; the
        // true result tells the caller that the metadata was wiped.
        await settingsService.SetMasterDataRefreshPendingAsync(true);
        await settingsService.SetSchemaMigrationCompletedAsync(true);
        return true;
    }

    public Task<List<ClaimAdjustmentType>> GetClaimAdjustmentTypesAsync() => masterDataRepository.GetClaimAdjustmentTypesAsync();

    /// <summary>
    /// Categories carry no resource id, so the name is both the translation key and the fallback.
    /// </summary>
    public async Task<List<DamageCategory>> GetDamageCategoriesAsync(bool localized = true)
        => (await masterDataRepository.GetDamageCategoriesAsync()).Select(x => { x.Name = Localize(x.Name, x.Name, localized); return x; }).ToList();

    /// <summary>
    /// Returns the active, undeleted damages of one cause category, localized and ordered by code
    /// like the other damage lists.
    /// </summary>
    public async Task<List<LocalizedDamage>> GetTireFailureInformationByCategoryAsync(byte damageCauseCategory, bool localized = true)
        => Localize(await dbFactory.ReadAsync(db => db.Set<Damage>().Where(x => x.DamageCauseCategory == damageCauseCategory && x.IsActive && !x.Deleted).ToListAsync()), localized);

    public Task<Claim> GetClaimByCasingIdAsync(long casingId) => masterDataRepository.GetClaimByCasingIdAsync(casingId);

    /// <summary>
    /// With localized false the text comes back untouched and the localization manager is not
    /// called.
    /// </summary>
    private string Localize(string resourceId, string text, bool localized) => localized ? localizationManager.GetString(resourceId, text) : text;

    private string Localize(string resourceId, string resourceSet, string text, bool localized)
        => localized ? localizationManager.GetString(resourceId, resourceSet, text) : text;

    /// <summary>A damage's text is the translation of its code; without one, the code alone.</summary>
    private List<LocalizedDamage> Localize(IEnumerable<Damage> damages, bool localized)
        => damages.OrderBy(x => x.Code).Select(x =>
        {
            // The code is both the key in the Damage set and the fallback. For example, code 12
            // translated as "Cut" gives the DisplayName "12 - Cut", while an untranslated 12 gives
            // "12".
            var description = Localize(x.Code!, nameof(Damage), x.Code!, localized);
            return new LocalizedDamage
            {
                Id = (int)x.Id,
                Code = x.Code!,
                Description = description,
                DisplayName = description == x.Code ? x.Code : $"{x.Code} - {description}",
            };
        }).ToList();
}
