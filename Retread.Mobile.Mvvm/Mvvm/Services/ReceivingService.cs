using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Starts receiving sessions, reads the casings saved by an earlier one, and uploads a session.
/// </summary>
internal class ReceivingService(IServiceProvider services, IReceivingRepository repository) : IReceivingService
{
    public IReceivingSession InitializeReceivingSession(long retreadShopId)
        => ActivatorUtilities.CreateInstance<ReceivingSession>(services, retreadShopId);

    public Task<List<ReceivingSessionCasingStub>> GetLocalCasingsAsync(long retreadShopId) => repository.GetLocalCasingsAsync(retreadShopId);

    public async Task<(List<ReceivingBarcodeListItemViewModel>, List<ReceivingSessionCasingStub>)> GetLocalCasingsOptimizedAsync(long retreadShopId)
        => await repository.GetLocalCasingsOptimizedAsync(retreadShopId);

    /// <summary>
    /// Uploads every scanned casing of the session, or only the given plant-to-plant rows when
    /// there are any.
    /// </summary>
    public Task<APIResponse<UploadReceivingSessionResult>> UploadReceivingSessionAsync(
        IReceivingSession receivingSession,
        ReportEmailInfo emailData,
        List<ReceivingBarcodeListItemViewModel> plantToPlantBarcodes = null!)
        => repository.UploadReceivingSessionAsync(
            receivingSession.RetreadShopId,
            plantToPlantBarcodes?.Select(x => (x.Casing, x.Document)) ?? receivingSession.GetScannedCasings(),
            emailData);

    public Task<bool> HasLocalReceivingSessionCasingsAsync() => repository.HasLocalReceivingSessionCasingsAsync();
}
