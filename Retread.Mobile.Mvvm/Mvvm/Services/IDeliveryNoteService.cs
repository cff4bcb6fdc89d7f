/*
 * Declares pending delivery note operations: fetching notes, reading local notes and casings by
 * id, keeping signatures and email report history, saving a casing summary, and uploading.
 * GetPendingDeliveryNotesAsync returns a bare Task, while the Local methods return data.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface IDeliveryNoteService
{
    Task GetPendingDeliveryNotesAsync();
    Task<List<DeliveryNoteSummary>> GetLocalPendingDeliveryNotes();
    Task<int> GetPendingDeliveryCountAsync();
    Task<PendingDeliveryNote> GetLocalPendingDeliveryNoteByIdAsync(long deliveryNoteId);

    Task<List<CasingSummary>> GetDeliveryCasingsAsync(long deliveryNoteId);
    Task<DeliveryCasing> GetLocalDeliveryCasingByIdAsync(long deliveryNoteCasingId);

    Task<DeliverySignature> GetSignatureByIdAsync(long deliveryNoteId);
    Task<bool> AddUpdateSignatureAsync(DeliverySignature signature);
    Task DeleteSignatureByIdAsync(long deliveryNoteId);

    Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory);

    Task<bool> SaveDeliveryCasing(CasingSummary deliveryCasingSummary);
    /// <summary>
    /// deliveryNoteIds is optional and defaults to null.
    /// </summary>
    Task<APIResponse<UploadPendingDeliveryResult>> UploadPendingDeliveriesAsync(List<long> deliveryNoteIds = null);
    Task<DeliveryNoteEmailReportHistory> GetDeliveryNoteEmailAsync(long deliveryNoteId);
}
