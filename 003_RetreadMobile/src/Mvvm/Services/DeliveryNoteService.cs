using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The e-mail reports of delivery notes, kept on the device until their note is uploaded. The
/// pending deliveries, their casings and signatures join with the delivery screens.
/// </summary>
internal class DeliveryNoteService(IDeliveryNoteRepository repository) : IDeliveryNoteService
{
    public Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory)
        => repository.AddDeliveryNoteEmailReportHistoryAsync(emailReportHistory);

    /// <summary>The report last written for the note; null when it has none.</summary>
    public Task<DeliveryNoteEmailReportHistory> GetDeliveryNoteEmailAsync(long deliveryNoteId) => repository.GetDeliveryNoteEmailAsync(deliveryNoteId);

    public Task GetPendingDeliveryNotesAsync() => throw new NotImplementedException();
    public Task<List<DeliveryNoteSummary>> GetLocalPendingDeliveryNotes() => throw new NotImplementedException();
    public Task<int> GetPendingDeliveryCountAsync() => throw new NotImplementedException();
    public Task<PendingDeliveryNote> GetLocalPendingDeliveryNoteByIdAsync(long deliveryNoteId) => throw new NotImplementedException();
    public Task<List<CasingSummary>> GetDeliveryCasingsAsync(long deliveryNoteId) => throw new NotImplementedException();
    public Task<DeliveryCasing> GetLocalDeliveryCasingByIdAsync(long deliveryNoteCasingId) => throw new NotImplementedException();
    public Task<DeliverySignature> GetSignatureByIdAsync(long deliveryNoteId) => throw new NotImplementedException();
    public Task<bool> AddUpdateSignatureAsync(DeliverySignature signature) => throw new NotImplementedException();
    public Task DeleteSignatureByIdAsync(long deliveryNoteId) => throw new NotImplementedException();
    public Task<bool> SaveDeliveryCasing(CasingSummary deliveryCasingSummary) => throw new NotImplementedException();
    public Task<APIResponse<UploadPendingDeliveryResult>> UploadPendingDeliveriesAsync(List<long> deliveryNoteIds = null) => throw new NotImplementedException();
}
