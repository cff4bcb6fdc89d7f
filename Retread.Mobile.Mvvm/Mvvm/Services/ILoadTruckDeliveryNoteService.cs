using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Service responsible for handling load truck delivery note business logic and operations.
/// Separated from IDeliveryNoteService to better handle special load truck barcoding requirements.
/// </summary>
public interface ILoadTruckDeliveryNoteService : IDisposable
{
    // Network Operations
    Task GetLoadTruckDeliveryNotesAsync();
    /// <summary>
    /// This fetches a single delivery note by barcode.
    /// </summary>
    Task<DeliveryNoteSummary> GetLoadTruckDeliveryNoteAsync(string barcode);

    // Local Load Truck Operations
    Task<LoadTruckDeliveryNote> GetLocalLoadTruckDeliveryNoteByIdAsync(long deliveryNoteId);
    Task<List<DeliveryNoteSummary>> GetLocalLoadTruckDeliveryNotes();
    /// <summary>
    /// downloadCasingsIfMissing defaults to true, so pass false to keep the read local.
    /// </summary>
    Task<List<LoadTruckCasingSummary>> GetLoadTruckCasingsAsync(long deliveryNoteId, bool downloadCasingsIfMissing = true);
    Task<int> GetLocalLoadTruckDeliveryNoteCountAsync();
    /// <summary>
    /// The bool result reports whether the save succeeded.
    /// </summary>
    Task<bool> AddUpdateLoadTruckDeliveryNoteAsync(LoadTruckDeliveryNote loadTruckDeliveryNote);
    Task DeleteLoadTruckDeliveryNoteAsync(long deliveryNoteId);

    // Barcode Management
    Task<bool> LocalLoadTruckBarcodeExistsInOther(string barcode, long deliveryNoteId);

    // Casing Management
    Task<bool> SaveLoadTruckCasing(LoadTruckCasingSummary loadTruckCasingSummary);

    /// <summary>
    /// Given a given load truck barcode, this method will attempt to download the associated delivery note and casings (if not already present)
    /// and locally store delivery note + associated casings while marking the scanned casing as scanned.
    /// Also acts as a generic lookup method to quickly fetch a delivery note and associated casings by load truck casing barcode and mark it as scanned
    /// Returns a list of DeliveryNoteCasingSummaries.
    /// </summary>
    /// <param name="deliveryNoteCasingQuery">ingress model to help construct request and keep things clean.</param>
    /// <returns>list of DeliveryNoteCasingSummaries.</returns>
    Task<LoadTruckBarcodeLookupResult> LookupBarcodeAsync(DeliveryNoteCasingQuery deliveryNoteCasingQuery);

    Task RemoveScannedCasing(LoadTruckCasingSummary casing);

    /// <summary>
    /// Both count dictionaries are optional and default to null.
    /// </summary>
    Task<DeliveryNoteSummary> AugmentDeliveryNote(DeliveryNote deliveryNote, Dictionary<long, int> scannedCasingCounts = null, Dictionary<long, int> casingCounts = null);

    // Upload Operation
    Task<APIResponse<UploadDeliveryNotesResult>> UploadLoadTruckNotesAsync(List<long> deliveryNoteIds, bool markAllAsDelivered);
    Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory);
}
