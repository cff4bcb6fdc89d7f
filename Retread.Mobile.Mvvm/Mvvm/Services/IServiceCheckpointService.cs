/*
 * Declares service checkpoint operations: looking up a casing by barcode within a shop, updating
 * and augmenting casings, completing a checkpoint request, printing a pass or fail label and
 * fetching a scrapping rule.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Mvvm.Services;

public interface IServiceCheckpointService
{
    Task<APIResponse<ServiceCheckpointCasingResult>> LookupBarcodeAsync(string barcode, long retreadShopId);
    Task<bool> CompleteServiceCheckpointRequest(CompleteServiceCheckpointQuery request);
    Task<ServiceCheckpointCasing> AugmentCasing(Retread.Mobile.Api.Models.Casing casing);
    Task<APIResponse<ServiceCheckpointCasingResult>> UpdateCasingAsync(Retread.Mobile.Api.Models.Casing casing);
    /// <summary>
    /// The outcome comes back as a named tuple, so callers get both a success flag and an error
    /// message.
    /// </summary>
    Task<(bool Success, string ErrorMessage)> PrintLabelAsync(
        ServiceCheckpointCasing scannedCasing,
        List<ServiceCheckpointSummaryItemViewModel> serviceListItems,
        bool isPassed,
        long printerId);

    /// <summary>
    /// The result is a ScrappingRule object looked up by customer location id.
    /// </summary>
    Task<ScrappingRule> GetNRTRuleIdAsync(long customerLocationId);
}
