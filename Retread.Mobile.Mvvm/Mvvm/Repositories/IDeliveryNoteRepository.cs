/*
 * Declares the delivery-note data operations the app's view models work through, grouped by
 * workflow: load-truck notes and their casings, pending deliveries with their casings, signatures
 * and email history, and move-casing notes. Members returning APIResponse hand back a wrapped API
 * result. The rest return plain models, counts, bools or nothing. Several subjects have both a
 * Local-prefixed getter and an unprefixed one, but the interface itself fixes no order in which
 * they must be called.
 */
using Retread.Mobile.Api.Models;

using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface IDeliveryNoteRepository
    {
        /// <summary>
        /// Returns a bare Task and takes no arguments, so it hands no notes to the caller and
        /// cannot be narrowed to one note or shop.
        /// </summary>
        Task GetLoadTruckDeliveryNotesAsync();
        Task<LoadTruckDeliveryNote> GetLoadTruckDeliveryNoteAsync(string barcode);
        Task<LoadTruckDeliveryNote> GetLocalLoadTruckDeliveryNoteByIdAsync(long deliveryNoteId);
        Task<List<LoadTruckDeliveryNote>> GetLocalLoadTruckDeliveryNotes();
        Task<bool> AddLoadTruckDeliveryNoteAsync(LoadTruckDeliveryNote loadTruckDeliveryNote);
        Task DeleteLoadTruckDeliveryNoteByIdAsync(long deliveryNoteId);
        Task<int> GetLocalLoadTruckDeliveryNoteCountAsync();

        Task<List<LoadTruckCasing>> GetLoadTruckCasingsAsync(long deliveryNoteId);
        Task<List<LoadTruckCasing>> GetLocalLoadTruckCasingsAsync(long deliveryNoteId);
        /// <summary>
        /// Each dictionary maps a long key to an int count; scanned and total counts come from two
        /// separate calls, so a caller comparing them reads two independent results.
        /// </summary>
        Task<Dictionary<long, int>> GetLocalLoadTruckScannedCasingCounts();
        Task<Dictionary<long, int>> GetLocalLoadTruckCasingCounts();

        Task<bool> LocalLoadTruckBarcodeExistsInOther(string barcode, long deliveryNoteId);

        Task<bool> SaveLoadTruckCasing(LoadTruckCasingSummary loadTruckCasingSummary);
        Task<bool> AddLocalLoadTruckCasing(LoadTruckCasing loadTruckCasing);
        Task DeleteLocalLoadTruckCasingAsync(long casingId);

        /// <summary>
        /// markAllAsDelivered is a single flag for the whole batch of ids, and cannot be set per
        /// note.
        /// </summary>
        Task<APIResponse<UploadDeliveryNotesResult>> UploadLoadTruckNotesAsync(List<long> deliveryNoteIds, bool markAllAsDelivered);

        Task GetPendingDeliveryNotesAsync();
        Task<List<PendingDeliveryNote>> GetLocalPendingDeliveryNotesAsync();
        Task<int> GetPendingDeliveryCountAsync();
        Task<PendingDeliveryNote> GetLocalPendingDeliveryNoteByIdAsync(long deliveryNoteId);

        Task<List<DeliveryCasing>> GetLocalPendingDeliveryCasingsAsync(long deliveryNoteId);
        Task<DeliveryCasing> GetLocalPendingDeliveryCasingByIdAsync(long deliveryNoteCasingId);
        Task<Dictionary<long, int>> GetLocalPendingDeliveryScannedCasingCounts();

        Task<DeliverySignature> GetSignatureByIdAsync(long deliveryNoteId);
        Task<bool> AddUpdateSignatureAsync(DeliverySignature signature);
        Task DeleteSignatureByIdAsync(long deliveryNoteId);

        Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory);

        Task<bool> SaveDeliveryCasing(CasingSummary casingSummary);

        Task<APIResponse<DeliveryNoteCasingsQueryResult>> LookupBarcodeAsync(DeliveryNoteCasingQuery request);

        /// <summary>
        /// Unlike the other members, this takes the caller's RetreadMobileDbContext, so the caller
        /// chooses which context the deletion runs on.
        /// </summary>
        Task DeletePendingDeliveriesAsync(RetreadMobileDbContext dbContext, List<long> deliveryNoteIds);

        Task<APIResponse<UploadPendingDeliveryResult>> UploadPendingDeliveriesAsync(List<long> deliveryNoteIds);

        Task<DeliveryNote> GetDeliveryNoteByIdAsync(long deliveryNoteId);
        Task<DeliveryNoteEmailReportHistory> GetDeliveryNoteEmailAsync(long deliveryNoteId);

        /// <summary>
        /// Both move-casing deletes return an APIResponse with no payload; removing a casing needs
        /// the note id as well as the casing id.
        /// </summary>
        Task<APIResponse> DeleteMoveCasingDeliveryNoteAsync(long deliveryNoteId);
        Task<APIResponse> DeleteMoveCasingCasingAsync(long deliveryNoteId, long casingId);

        Task<APIResponse<List<DeliveryNote>>> GetMoveCasingDeliveryNotesAsync(long retreadShopId);
        /// <summary>
        /// Returns MoveCasingsDuplicatedBarcode entries rather than a bool, so the caller gets the
        /// clashing barcodes themselves.
        /// </summary>
        Task<List<MoveCasingsDuplicatedBarcode>> CheckForDuplicateBarcodesAsync(List<MoveCasingCasingSummary> casings);

        /// <summary>
        /// Uploading the note yields an UploadDeliveryNotesResult, while
        /// UploadMoveCasingCasingAsync takes the same two arguments but returns a bare APIResponse.
        /// </summary>
        Task<APIResponse<UploadDeliveryNotesResult>> UploadMoveCasingNoteAsync(DeliveryNote deliveryNote, MoveCasingCasing deliveryNoteCasing);
        Task<APIResponse> CompleteMoveCasingNoteAsync(long deliveryNoteId, DeliveryNoteEmailReportHistory emailData);

        Task<APIResponse> UploadMoveCasingCasingAsync(DeliveryNote deliveryNote, MoveCasingCasing deliveryNoteCasing);

        Task<List<MoveCasingCasing>> GetMoveCasingCasingsAsync(long deliveryNoteId);

        Task<List<DeliveryNote>> GetPreviousDocumentsByDateAsync(DateTime date, long retreadShopId);
        /// <summary>
        /// Returns the report as raw bytes, keyed by a document id rather than a delivery note id.
        /// </summary>
        Task<byte[]> GetMoveCasingPDFAsBytesAsync(long documentId);

        Task<List<DealerDOT>> GetDealerDOTByShopIdAsync(long retreadShopId);
    }
}
