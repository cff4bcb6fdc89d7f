/*
 * Declares the receiving entry points. InitializeReceivingSession synchronously creates an
 * IReceivingSession for a shop. Other calls read locally stored receiving casings and upload a
 * finished session with email data.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Mvvm.Services;

public interface IReceivingService
{
    IReceivingSession InitializeReceivingSession(long retreadShopId);

    Task<List<ReceivingSessionCasingStub>> GetLocalCasingsAsync(long retreadShopId);

    /// <summary>
    /// This returns the list-item view models and the casing stubs together as a tuple.
    /// </summary>
    Task<(List<ReceivingBarcodeListItemViewModel>, List<ReceivingSessionCasingStub>)> GetLocalCasingsOptimizedAsync(long retreadShopId);

    /// <summary>
    /// plantToPlantBarcodes defaults to null, so uploads without plant-to-plant items can omit it.
    /// </summary>
    Task<APIResponse<UploadReceivingSessionResult>> UploadReceivingSessionAsync(
        IReceivingSession receivingSession,
        ReportEmailInfo emailData,
        List<ReceivingBarcodeListItemViewModel> plantToPlantBarcodes = null);

    Task<bool> HasLocalReceivingSessionCasingsAsync();
}
