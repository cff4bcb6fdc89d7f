/*
 * Serves master data from the local database through the context factory's ReadAsync, one query
 * per method, so the methods share no state and can be called in any order. Single-row lookups
 * filter only on Deleted and yield null when nothing matches; the null-forgiving operator hides
 * that from the return type. Wheel types are the one set that can be refreshed from the API,
 * through the registered MasterDataSync for WheelType, before they are read.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The smaller master-data sets, as synced into the local database. Lookups by id find any row
/// that is not deleted; the lists leave out inactive rows too.
/// </summary>
internal class MasterDataRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory, IEnumerable<ISupportMasterDataSync> syncs) : IMasterDataRepository
{
    /// <summary>
    /// FirstOrDefaultAsync gives null when no undeleted row has the id. The trailing ! only
    /// silences the compiler, so callers can still receive null.
    /// </summary>
    public Task<CasingStatus> GetCasingStatusAsync(long id) => dbFactory.ReadAsync(db => db.CasingStatus.FirstOrDefaultAsync(x => x.Id == id && !x.Deleted))!;

    public Task<List<CasingStatus>> GetCasingStatusesAsync()
        => dbFactory.ReadAsync(db => db.CasingStatus.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Order).ToListAsync());

    public Task<ItemCode> GetItemCodeAsync(long id) => dbFactory.ReadAsync(db => db.ItemCodes.FirstOrDefaultAsync(x => x.Id == id && !x.Deleted))!;

    /// <summary>
    /// Unlike the other lists, item codes are not filtered on IsActive, so inactive codes are
    /// returned too.
    /// </summary>
    public Task<List<ItemCode>> GetItemCodesAsync() => dbFactory.ReadAsync(db => db.ItemCodes.Where(x => !x.Deleted).OrderBy(x => x.Order).ToListAsync());

    public Task<WheelType> GetWheelTypeByIdAsync(int id) => dbFactory.ReadAsync(db => db.WheelTypes.FirstOrDefaultAsync(x => x.Id == id && !x.Deleted))!;

    /// <summary>With forceDownload, the wheel types are pulled from the API first.</summary>
    public async Task<List<WheelType>> GetWheelTypesAsync(bool forceDownload = false)
    {
        if (forceDownload)
        {
            // Single() throws unless exactly one MasterDataSync<WheelType> is among the injected
            // syncs. The pull is awaited before the read below, so the list reflects the freshly
            // pulled rows.
            await syncs.OfType<MasterDataSync<WheelType>>().Single().PullAsync(null!);
        }

        return await dbFactory.ReadAsync(db => db.WheelTypes.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Name).ToListAsync());
    }

    public Task<List<ScpPreference>> GetScpPreferencesAsync()
        => dbFactory.ReadAsync(db => db.ScpPreferences.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Id).ToListAsync());

    /// <summary>
    /// Ordered by YearYYYY descending, newest first. Inactive years are still included, because
    /// only Deleted is checked.
    /// </summary>
    public Task<List<DOTYear>> GetDOTYearsAsync()
        => dbFactory.ReadAsync(db => db.DOTYears.Where(x => !x.Deleted).OrderByDescending(x => x.YearYYYY).ToListAsync());

    public Task<List<Station>> GetStationsAsync()
        => dbFactory.ReadAsync(db => db.Stations.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Order).ToListAsync());

    /// <summary>
    /// Exact name match as the database compares strings. If several undeleted stations share the
    /// name, one of them is returned.
    /// </summary>
    public Task<Station> GetStationByNameAsync(string name)
        => dbFactory.ReadAsync(db => db.Stations.FirstOrDefaultAsync(x => x.Name == name && !x.Deleted))!;

    public Task<PCTWidth> GetPCTWidthByIdAsync(long pctWidthId)
        => dbFactory.ReadAsync(db => db.PCTWidths.FirstOrDefaultAsync(x => x.Id == pctWidthId && !x.Deleted))!;

    /// <summary>
    /// Contains on the id list becomes an IN filter. An empty list gives an empty result, and
    /// missing or deleted ids are simply absent, so the result can be shorter than the input.
    /// </summary>
    public Task<List<PCTWidth>> GetPCTWidthsByIdAsync(List<long> pctWidthIds)
        => dbFactory.ReadAsync(db => db.PCTWidths.Where(x => pctWidthIds.Contains(x.Id) && !x.Deleted).ToListAsync());

    /// <summary>The widths the pattern comes in, through the synced pattern-width rows.</summary>
    public Task<List<PCTWidth>> GetPCTWidthsByPatternIdAsync(long pctPatternId)
        => dbFactory.ReadAsync(db => db.PCTWidths
            .Where(x => x.IsActive && !x.Deleted && db.PCTPatternWidthMappings.Any(m => m.PCTPatternId == pctPatternId && m.PCTWidthId == x.Id && m.IsActive && !m.Deleted))
            .OrderBy(x => x.Name).ToListAsync());

    public Task<List<Disposition>> GetDispositionsAsync()
        => dbFactory.ReadAsync(db => db.Dispositions.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Order).ToListAsync());

    public Task<List<RetreaderCasingService>> GetRetreaderServicesAsync()
        => dbFactory.ReadAsync(db => db.RetreaderCasingService.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.ServiceName).ToListAsync());

    public Task<List<ClaimAdjustmentType>> GetClaimAdjustmentTypesAsync()
        => dbFactory.ReadAsync(db => db.ClaimAdjustmentTypes.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Id).ToListAsync());

    /// <summary>
    /// Uses the same active and undeleted filter as GetRetreaderServicesAsync, but only tests for
    /// existence without loading rows.
    /// </summary>
    public Task<bool> HasAnyRetreaderServicesAsync() => dbFactory.ReadAsync(db => db.RetreaderCasingService.AnyAsync(x => x.IsActive && !x.Deleted));

    /// <summary>The claim damage-cause categories, named after their values.</summary>
    public Task<List<DamageCategory>> GetDamageCategoriesAsync()
        => Task.FromResult(Enum.GetValues<ClaimDamageCauseCategory>().Select(x => new DamageCategory { Id = (int)x, Name = x.ToString() }).ToList());

    /// <summary>
    /// Returns the first undeleted claim for the casing, or null when there is none.
    /// </summary>
    public Task<Claim> GetClaimByCasingIdAsync(long casingId)
        => dbFactory.ReadAsync(db => db.Claims.FirstOrDefaultAsync(x => x.CasingId == casingId && !x.Deleted))!;
}
