/*
 * Declares delivery-note operations for moving casings: reading notes and their summaries, looking
 * up barcodes, deleting notes or single casings, uploading, checking for duplicate barcodes,
 * completing a note with email data, and fetching its PDF and dealer DOTs. The interface extends
 * IDisposable, so whoever owns an instance should dispose it.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface IMoveCasingDeliveryNoteService : IDisposable
{
    /// <summary>
    /// Both count dictionaries are keyed by long and default to null, so callers can augment a note
    /// without supplying counts.
    /// </summary>
    Task<DeliveryNoteSummary> AugmentDeliveryNote(
        DeliveryNote deliveryNote,
        Dictionary<long, int> scannedCasingCounts = null,
        Dictionary<long, int> casingCounts = null);

    Task<bool> DeleteMoveCasingDeliveryNoteAsync(long deliveryNoteId);

    Task<bool> DeleteMoveCasingCasingAsync(long deliveryNoteId, long casingId);

    Task<MoveCasingDeliveryNote> GetMoveCasingDeliveryNoteByIdAsync(long deliveryNoteId);

    Task<DeliveryNoteSummary> GetMoveCasingDeliveryNoteSummaryAsync(long deliveryNoteId);

    /// <summary>
    /// Unlike the single-summary call, the list comes wrapped in an APIResponse.
    /// </summary>
    Task<APIResponse<List<DeliveryNoteSummary>>> GetMoveCasingDeliveryNotesSummaryAsync(long retreadShopId);

    Task<MoveCasingBarcodeLookupResult> LookupBarcodeAsync(DeliveryNoteCasingQuery deliveryNoteCasingQuery);

    Task<APIResponse> UploadMoveCasingCasingAsync(
        DeliveryNoteSummary deliveryNoteSummary,
        MoveCasingCasingSummary moveCasingCasingSummary);

    /// <summary>
    /// The casing summary is optional here, while UploadMoveCasingCasingAsync requires one.
    /// </summary>
    Task<APIResponse<UploadDeliveryNotesResult>> UploadMoveCasingNoteAsync(
        DeliveryNoteSummary deliveryNoteSummary,
        MoveCasingCasingSummary moveCasingCasingSummary = null);

    Task<List<MoveCasingCasingSummary>> GetMoveCasingCasingsSummaryAsync(long deliveryNoteId);

    Task<List<MoveCasingsDuplicatedBarcode>> CheckForDuplicateBarcodesAsync(
        List<MoveCasingCasingSummary> casings);

    Task<APIResponse> CompleteMoveCasingNoteAsync(long deliveryNoteId, DeliveryNoteEmailReportHistory emailData);

    Task<List<DeliveryNoteSummary>> GetPreviousDocumentsByDateAsync(DateTime date,
        long retreadShopId);

    /// <summary>
    /// The PDF comes back as a raw byte array.
    /// </summary>
    Task<byte[]> GetMoveCasingPDFAsBytesAsync(long documentId);

    Task<List<DealerDOT>> GetDealerDOTByShopIdAsync(long retreadShopId);
}
