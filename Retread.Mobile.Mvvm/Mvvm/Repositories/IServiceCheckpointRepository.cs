using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IServiceCheckpointRepository
{
    /// <summary>
    /// Fetches the Casing for the provided barcode or close matches (with or without leading zeros).
    /// </summary>
    Task<APIResponse<ServiceCheckpointCasingResult>> LookupBarcodeAsync(string barcode, long retreadShopId);

    /// <summary>
    /// Returns a bool, unlike the APIResponse returned by the other server calls here.
    /// </summary>
    Task<bool> CompleteServiceCheckpointRequest(CompleteServiceCheckpointQuery request);

    /// <summary>
    /// Keyed by customerLocationId, not by casing.
    /// </summary>
    Task<ScrappingRule> GetNRTRuleIdAsync(long customerLocationId);

    Task<APIResponse<ServiceCheckpointCasingResult>> UpdateCasingAsync(Casing casing);
}
