/*
 * Declares a receiving session bound to one RetreadShopId, which cannot be changed. Scanned
 * casings are stored as pairs of a casing and its document. The session looks up barcodes or
 * casing ids, scans or removes casings and augments API casing summaries, singly or in batches.
 * The interface extends IDisposable.
 */
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Mvvm.Services;

public interface IReceivingSession : IDisposable
{
    long RetreadShopId { get; }

    Task ClearScannedCasingsAsync();

    Task<ReceivingSessionDocument> GetReceivingDocumentAsync(long documentId, ReceivingDocumentType documentType);

    /// <summary>
    /// This is synchronous and returns a read-only list of casing-document pairs.
    /// </summary>
    IReadOnlyList<(ReceivingSessionCasing, ReceivingSessionDocument)> GetScannedCasings();

    Task<ReceivingBarcodeLookupResult> LookupBarcodeAsync(string barcode);

    Task<ReceivingBarcodeLookupResult> LookupCasingAsync(long? casingId);

    Task RemoveScannedCasingAsync(ReceivingSessionCasing casing);

    /// <summary>
    /// This overload removes a casing by its id instead of by the casing object.
    /// </summary>
    Task RemoveScannedCasingAsync(long casingId);

    Task ScanCasingAsync(ReceivingSessionCasing casing, ReceivingSessionDocument document);

    Task<ReceivingSessionCasing> AugmentCasingDataAsync(Api.Models.ReceivingCasingSummary casing);

    /// <summary>
    /// This is the batch form of AugmentCasingDataAsync and takes a list of summaries.
    /// </summary>
    Task<List<ReceivingSessionCasing>> AugmentCasingDataBatchAsync(List<Api.Models.ReceivingCasingSummary> casings);

    Task<List<ReceivingBarcodeLookupResult>> LookupCasingsBatchAsync(List<Mvvm.Models.Messages.ReceivingBarcodeLookupRequestMessage> messages);
}
