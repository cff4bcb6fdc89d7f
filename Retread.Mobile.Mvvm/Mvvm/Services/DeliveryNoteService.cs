/*
 * Passes the e-mail report and signature calls straight to the delivery note repository and builds
 * the screen summaries itself. It reads the device's pending notes or casings and fills each row's
 * display names through a name provider resolved from the service container for that one call.
 * Delivered counts come from a map read once per list, while each note's total is counted from its
 * own casing list.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The e-mail reports of delivery notes, kept on the device until their note is uploaded, and the
/// pending deliveries on the user's truck as the delivery screens show them (with the names of
/// their account, location, casing sizes and brands, and their delivered counts), the casings
/// marked delivered and the driver's and customer's signatures.
/// </summary>
internal class DeliveryNoteService(IDeliveryNoteRepository repository, IServiceProvider services) : IDeliveryNoteService
{
    public Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory)
        => repository.AddDeliveryNoteEmailReportHistoryAsync(emailReportHistory);

    /// <summary>The report last written for the note; null when it has none.</summary>
    public Task<DeliveryNoteEmailReportHistory> GetDeliveryNoteEmailAsync(long deliveryNoteId) => repository.GetDeliveryNoteEmailAsync(deliveryNoteId);

    #region Pending deliveries (the delivery screens)

    public Task GetPendingDeliveryNotesAsync() => repository.GetPendingDeliveryNotesAsync();

    public async Task<List<DeliveryNoteSummary>> GetLocalPendingDeliveryNotes()
    {
        // Resolved per call and disposed when the method returns, so names are shared across the
        // rows of this list only.
        using var names = services.GetRequiredService<ICachedMasterDataProvider>();
        // Read once for all notes and keyed by note id; a note absent from the map shows 0
        // processed.
        var delivered = await repository.GetLocalPendingDeliveryScannedCasingCounts();
        var summaries = new List<DeliveryNoteSummary>();
        // Each note's name lookups are awaited one by one, and rows that repeat an account or
        // location hit the provider's cache.
        foreach (var note in await repository.GetLocalPendingDeliveryNotesAsync())
        {
            // Every note here is marked as from the web; the delivery date falls back to the
            // requested date when none is set, and CasingCount loads the note's whole casing list
            // just to count it.
            summaries.Add(new DeliveryNoteSummary
            {
                Id = note.Id,
                IsFromWeb = true,
                RetreadShopId = note.RetreadShopId,
                DeliveryNoteNumber = note.DeliveryNoteNumber,
                DeliveryNoteType = note.DeliveryNoteType,
                CasingGroup = note.CasingGroup,
                AccountId = note.AccountId,
                AccountLocationId = note.AccountLocationId,
                AccountName = await names.GetAccountNameByIdAsync(note.AccountId),
                AccountLocationName = await names.GetAccountLocationNameByIdAsync(note.AccountLocationId),
                AccountType = await names.GetAccountTypeByIdAsync(note.AccountId),
                AddressLine1 = await names.GetAccountLocationAddressLine1ByIdAsync(note.AccountLocationId),
                AddressLine2 = await names.GetAccountLocationAddressLine2ByIdAsync(note.AccountLocationId),
                City = await names.GetAccountLocationCityByIdAsync(note.AccountLocationId),
                Region = await names.GetAccountLocationRegionByIdAsync(note.AccountLocationId),
                PostalCode = await names.GetAccountLocationPostalCodeByIdAsync(note.AccountLocationId),
                DeliveryDate = note.DeliveryDate ?? note.RequestDeliveryDate,
                CasingCount = (await repository.GetLocalPendingDeliveryCasingsAsync(note.Id)).Count,
                ProcessedCasingCount = delivered.GetValueOrDefault(note.Id),
            });
        }

        return summaries;
    }

    public Task<int> GetPendingDeliveryCountAsync() => repository.GetPendingDeliveryCountAsync();

    public Task<PendingDeliveryNote> GetLocalPendingDeliveryNoteByIdAsync(long deliveryNoteId) => repository.GetLocalPendingDeliveryNoteByIdAsync(deliveryNoteId);

    public async Task<List<CasingSummary>> GetDeliveryCasingsAsync(long deliveryNoteId)
    {
        // Same per-call provider as for the notes, so sizes, brands or patterns repeated across
        // casings are looked up once.
        using var names = services.GetRequiredService<ICachedMasterDataProvider>();
        var summaries = new List<CasingSummary>();
        foreach (var casing in await repository.GetLocalPendingDeliveryCasingsAsync(deliveryNoteId))
        {
            // Both IsScanned and IsDelivered take the casing's Scanned flag, and ScannedAt takes
            // its delivery time.
            summaries.Add(new CasingSummary
            {
                Id = casing.Id,
                DeliveryNoteId = casing.DeliveryNoteId,
                Barcode = casing.Barcode,
                RFID = casing.RFID,
                ItemCode = await names.GetItemCodeByIdAsync(casing.ItemCodeId),
                LineNumber = casing.LineNumber,
                TireSize = await names.GetTireSizeByIdAsync(casing.TireSizeId),
                TireBrand = await names.GetTireBrandByIdAsync(casing.TireBrandId),
                TireSeries = await names.GetTirePatternByIdAsync(casing.TirePatternId),
                RequestedPattern = await names.GetRetreadPatternByIdAsync(casing.RequestedPCTPatternId),
                RequestedPCTWidth = await names.GetPCTWidthByIdAsync(casing.RequestedPCTWidthId),
                IsRejected = casing.IsRejected,
                IsScanned = casing.Scanned,
                IsDelivered = casing.Scanned,
                ScannedAt = casing.DeliveryAt,
            });
        }

        return summaries;
    }

    /// <summary>
    /// Looks up the casing by its own id, not the note's, and returns it as stored, with no names
    /// filled in.
    /// </summary>
    public Task<DeliveryCasing> GetLocalDeliveryCasingByIdAsync(long deliveryNoteCasingId) => repository.GetLocalPendingDeliveryCasingByIdAsync(deliveryNoteCasingId);

    /// <summary>
    /// Signatures are fetched, and below deleted, by the delivery note's id.
    /// </summary>
    public Task<DeliverySignature> GetSignatureByIdAsync(long deliveryNoteId) => repository.GetSignatureByIdAsync(deliveryNoteId);

    public Task<bool> AddUpdateSignatureAsync(DeliverySignature signature) => repository.AddUpdateSignatureAsync(signature);

    public Task DeleteSignatureByIdAsync(long deliveryNoteId) => repository.DeleteSignatureByIdAsync(deliveryNoteId);

    /// <summary>
    /// Writes the edited summary back through the repository, which maps its fields onto the stored
    /// casing.
    /// </summary>
    public Task<bool> SaveDeliveryCasing(CasingSummary deliveryCasingSummary) => repository.SaveDeliveryCasing(deliveryCasingSummary);

    /// <summary>Uploads the given notes, or every pending delivery of the device when none are given.</summary>
    public async Task<APIResponse<UploadPendingDeliveryResult>> UploadPendingDeliveriesAsync(List<long> deliveryNoteIds = null)
        => await repository.UploadPendingDeliveriesAsync(deliveryNoteIds ?? (await repository.GetLocalPendingDeliveryNotesAsync()).Select(x => x.Id).ToList());

    #endregion
}
