/*
 * Handles receiving sessions for one retread shop: barcode and casing lookups, single and batch,
 * saving and clearing casings kept for the shop, loading them back, reading a receiving document
 * and uploading the session. Every member except HasLocalReceivingSessionCasingsAsync takes
 * retreadShopId, so saved casings are handled per shop.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Models.Messages;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using ReceivingSessionCasing = Retread.Mobile.Mvvm.Models.ReceivingSessionCasing;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IReceivingRepository
{
    Task<APIResponse<ReceivingCasingQueryResult>> LookupBarcodeAsync(string barcode, long retreadShopId);
    /// <summary>
    /// casingId is nullable here, unlike the shop id.
    /// </summary>
    Task<APIResponse<ReceivingCasingQueryResult>> LookupCasingAsync(long? casingId, long retreadShopId);
    Task<APIResponse<ReceivingCasingBatchResult>> LookupCasingsBatchAsync(List<ReceivingBarcodeLookupRequestMessage> requests, long retreadShopId);
    Task SaveLocalCasingAsync(long retreadShopId, ReceivingSessionCasing casing);
    Task DeleteLocalCasingAsync(long retreadShopId, long id);
    Task ClearLocalCasingsAsync(long retreadShopId);
    Task<List<ReceivingSessionCasingStub>> GetLocalCasingsAsync(long retreadShopId);
    /// <summary>Optimized loading: returns display and stub lists in one combine. Display list uses placeholder discrepancy. Returns only the casings saved for retreadShopId.</summary>
    Task<(List<ReceivingBarcodeListItemViewModel> displayList, List<ReceivingSessionCasingStub> stubs)> GetLocalCasingsOptimizedAsync(long retreadShopId);
    Task<APIResponse<ReceivingDocumentSummary>> GetReceivingDocumentAsync(long documentId, ReceivingDocumentType documentType);
    /// <summary>
    /// Each uploaded casing is paired with its ReceivingSessionDocument, and one ReportEmailInfo
    /// covers the whole upload.
    /// </summary>
    Task<APIResponse<UploadReceivingSessionResult>> UploadReceivingSessionAsync(long retreadShopId
        , IEnumerable<(ReceivingSessionCasing casing, ReceivingSessionDocument document)> casings, ReportEmailInfo emailData);

    /// <summary>
    /// Takes no shop id, so the check is not limited to one shop.
    /// </summary>
    Task<bool> HasLocalReceivingSessionCasingsAsync();
}
