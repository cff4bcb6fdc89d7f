/*
 * Read access to reference lists such as casing statuses, item codes, wheel types, DOT years,
 * stations, PCT widths, dispositions, services, claim adjustment types and damage categories. Most
 * subjects come as a single lookup by id or name and a full list.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IMasterDataRepository
{
    Task<CasingStatus> GetCasingStatusAsync(long id);
    Task<List<CasingStatus>> GetCasingStatusesAsync();
    Task<ItemCode> GetItemCodeAsync(long id);
    Task<List<ItemCode>> GetItemCodesAsync();
    Task<WheelType> GetWheelTypeByIdAsync(int id);
    /// <summary>
    /// Omitting forceDownload passes false; it is the only member here with such a switch.
    /// </summary>
    Task<List<WheelType>> GetWheelTypesAsync(bool forceDownload = false);
    Task<List<ScpPreference>> GetScpPreferencesAsync();
    Task<List<DOTYear>> GetDOTYearsAsync();
    Task<List<Station>> GetStationsAsync();
    Task<Station> GetStationByNameAsync(string name);
    Task<PCTWidth> GetPCTWidthByIdAsync(long pctWidthId);
    /// <summary>
    /// Takes a list of ids and returns the matching widths in one call.
    /// </summary>
    Task<List<PCTWidth>> GetPCTWidthsByIdAsync(List<long> pctWidthIds);
    Task<List<PCTWidth>> GetPCTWidthsByPatternIdAsync(long pctPatternId);
    Task<List<Disposition>> GetDispositionsAsync();
    Task<List<RetreaderCasingService>> GetRetreaderServicesAsync();
    Task<List<ClaimAdjustmentType>> GetClaimAdjustmentTypesAsync();
    /// <summary>
    /// Returns only a bool, for callers that need no list of services.
    /// </summary>
    Task<bool> HasAnyRetreaderServicesAsync();
    Task<List<DamageCategory>> GetDamageCategoriesAsync();
    Task<Claim> GetClaimByCasingIdAsync(long casingId);
}
