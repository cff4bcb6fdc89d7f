/*
 * Turns load-truck notes and casings from the repository into screen summaries, filling display
 * names through the injected name provider, whose cache lives as long as this service. A barcode
 * scan goes to the server through the repository. An accepted casing is mapped to a local casing,
 * tied to a note found on the device or fetched by the scanned barcode, and stored before the
 * updated note and casing list are rebuilt. Notes with a DeliveryNoteNumber count as server notes:
 * their casings are downloaded when missing and kept, not deleted, when a scan is undone.
 */
using AutoMapper;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The load-truck notes of the device as the screens show them (with the names of their account,
/// location and shops, and their casing counts) and the scans onto them: a scan is checked on the
/// server, and a casing that stands on a server note brings that note onto the device. Each user
/// has its own, with its own cache of names, and disposes it.
/// </summary>
internal sealed class LoadTruckDeliveryNoteService(
    IDeliveryNoteRepository repository,
    IUserSessionService userSessionService,
    ICachedMasterDataProvider names) : ILoadTruckDeliveryNoteService
{
    /// <summary>
    /// Built once and shared by all instances; AutoMapper copies the members with matching names
    /// from the server casing to the local one.
    /// </summary>
    private static readonly IMapper Mapper = new MapperConfiguration(config => config.CreateMap<DeliveryNoteCasing, LoadTruckCasing>()).CreateMapper();

    public Task GetLoadTruckDeliveryNotesAsync() => repository.GetLoadTruckDeliveryNotesAsync();

    /// <summary>
    /// Null when the repository finds no note for the barcode; otherwise AugmentDeliveryNote reads
    /// the counts fresh.
    /// </summary>
    public async Task<DeliveryNoteSummary> GetLoadTruckDeliveryNoteAsync(string barcode)
        => await repository.GetLoadTruckDeliveryNoteAsync(barcode) is { } note ? await AugmentDeliveryNote(note) : null!;

    public Task<LoadTruckDeliveryNote> GetLocalLoadTruckDeliveryNoteByIdAsync(long deliveryNoteId) => repository.GetLocalLoadTruckDeliveryNoteByIdAsync(deliveryNoteId);

    public async Task<List<DeliveryNoteSummary>> GetLocalLoadTruckDeliveryNotes()
    {
        // Both count maps are read once and handed to every note, instead of twice per note as
        // AugmentDeliveryNote would do without them.
        var scanned = await repository.GetLocalLoadTruckScannedCasingCounts();
        var counts = await repository.GetLocalLoadTruckCasingCounts();
        var summaries = new List<DeliveryNoteSummary>();
        foreach (var note in await repository.GetLocalLoadTruckDeliveryNotes())
        {
            summaries.Add(await AugmentDeliveryNote(note, scanned, counts));
        }

        return summaries;
    }

    /// <summary>The note's casings on the device; a server note without any gets them from the server first, unless told not to.</summary>
    public async Task<List<LoadTruckCasingSummary>> GetLoadTruckCasingsAsync(long deliveryNoteId, bool downloadCasingsIfMissing = true)
    {
        var casings = await repository.GetLocalLoadTruckCasingsAsync(deliveryNoteId);
        // Downloads only when nothing is local, downloading is allowed and the note is on the
        // device with a number; a device-made note, or one not on the device, returns an empty
        // list.
        if (casings.Count == 0 && downloadCasingsIfMissing && await repository.GetLocalLoadTruckDeliveryNoteByIdAsync(deliveryNoteId) is { DeliveryNoteNumber: not null })
        {
            casings = await repository.GetLoadTruckCasingsAsync(deliveryNoteId);
            foreach (var casing in casings)
            {
                // Storing each downloaded casing means the next call finds them locally and does
                // not download again.
                await repository.AddLocalLoadTruckCasing(casing);
            }
        }

        var summaries = new List<LoadTruckCasingSummary>();
        foreach (var casing in casings)
        {
            summaries.Add(await SummaryAsync(casing));
        }

        return summaries;
    }

    public Task<int> GetLocalLoadTruckDeliveryNoteCountAsync() => repository.GetLocalLoadTruckDeliveryNoteCountAsync();

    public Task<bool> AddUpdateLoadTruckDeliveryNoteAsync(LoadTruckDeliveryNote loadTruckDeliveryNote)
    {
        // CreatedBy is set only the first time the note is saved; UpdatedBy and the UTC UpdatedAt
        // change on every save, and the same repository call serves both add and update.
        var user = userSessionService.CurrentUserContext.User.Username;
        loadTruckDeliveryNote.CreatedBy ??= user;
        loadTruckDeliveryNote.UpdatedBy = user;
        loadTruckDeliveryNote.UpdatedAt = DateTime.UtcNow;
        return repository.AddLoadTruckDeliveryNoteAsync(loadTruckDeliveryNote);
    }

    public Task DeleteLoadTruckDeliveryNoteAsync(long deliveryNoteId) => repository.DeleteLoadTruckDeliveryNoteByIdAsync(deliveryNoteId);

    public Task<bool> LocalLoadTruckBarcodeExistsInOther(string barcode, long deliveryNoteId) => repository.LocalLoadTruckBarcodeExistsInOther(barcode, deliveryNoteId);

    public Task<bool> SaveLoadTruckCasing(LoadTruckCasingSummary loadTruckCasingSummary) => repository.SaveLoadTruckCasing(loadTruckCasingSummary);

    /// <summary>
    /// Asks the server about the scanned casing. A casing that the server keeps on a note of its
    /// own is loaded on that note, which comes onto the device first when it is not there; any
    /// other accepted casing is loaded on the note of the query.
    /// </summary>
    public async Task<LoadTruckBarcodeLookupResult> LookupBarcodeAsync(DeliveryNoteCasingQuery deliveryNoteCasingQuery)
    {
        var response = await repository.LookupBarcodeAsync(deliveryNoteCasingQuery);
        var found = response.Data;
        // The server's error fields and details are kept in the result even on failure, with the
        // duplicates defaulting to an empty list.
        var result = new LoadTruckBarcodeLookupResult
        {
            ErrorCode = response.ErrorCode,
            ErrorMessage = response.ErrorMessage,
            DuplicateCasings = found?.DuplicateDeliveryNoteCasingList ?? [],
            CasingWrongRetreadShopDetail = found?.CasingWrongRetreadShopDetail,
            CasingOwnerNotFoundDetail = found?.CasingOwnerNotFoundDetail,
        };
        if (!response.IsSuccess || found?.DeliveryNoteCasing is not { } casing)
        {
            // Only a missing code becomes NotFound; a code given by the response is kept.
            result.ErrorCode ??= ErrorCodes.NotFound;
            return result;
        }

        // The casing's own note id is tried on the device first; otherwise the repository looks
        // the note up by the scanned barcode.
        var note = await repository.GetLocalLoadTruckDeliveryNoteByIdAsync(casing.DeliveryNoteId)
            ?? await repository.GetLoadTruckDeliveryNoteAsync(deliveryNoteCasingQuery.Barcode);
        if (note == null)
        {
            result.ErrorCode = ErrorCodes.NotFound;
            return result;
        }

        var loaded = Mapper.Map<LoadTruckCasing>(casing);
        // The casing joins the note that was resolved, whose id can differ from the one the server
        // gave, and counts as scanned.
        loaded.DeliveryNoteId = note.Id;
        loaded.Scanned = true;
        // Stored before the list is re-read, so the next steps see it.
        await repository.AddLocalLoadTruckCasing(loaded);

        result.DeliveryNote = await AugmentDeliveryNote(note);
        // Downloading is turned off here, so the list is read only from the device.
        result.Casings = await GetLoadTruckCasingsAsync(note.Id, false);
        // Found by the id the mapped casing has after being stored; First throws when no summary
        // carries that id.
        result.ScannedCasing = result.Casings.First(x => x.Id == loaded.Id);
        return result;
    }

    /// <summary>A casing that came with a server note stays on it, unloaded; one scanned onto a note of the device leaves it.</summary>
    public async Task RemoveScannedCasing(LoadTruckCasingSummary casing)
    {
        // A casing whose note is not on the device, or has no number, takes the delete branch.
        if (await repository.GetLocalLoadTruckDeliveryNoteByIdAsync(casing.DeliveryNoteId) is { DeliveryNoteNumber: not null })
        {
            casing.IsScanned = false;
            await repository.SaveLoadTruckCasing(casing);
        }
        else
        {
            await repository.DeleteLocalLoadTruckCasingAsync(casing.Id);
        }
    }

    /// <summary>The note with the names of its account, location and shops; the casing counts are read when not given.</summary>
    public async Task<DeliveryNoteSummary> AugmentDeliveryNote(DeliveryNote deliveryNote, Dictionary<long, int> scannedCasingCounts = null, Dictionary<long, int> casingCounts = null)
    {
        scannedCasingCounts ??= await repository.GetLocalLoadTruckScannedCasingCounts();
        casingCounts ??= await repository.GetLocalLoadTruckCasingCounts();
        // IsFromWeb treats an empty note number as no number, while the other checks in this class
        // test only for null. CasingCount prefers the device's count, then the note's own, then 0:
        // a note saying 12 with 3 casings on the device shows 3, and with none shows 12. The
        // origin shop defaults to the note's retread shop.
        return new DeliveryNoteSummary
        {
            Id = deliveryNote.Id,
            IsFromWeb = !string.IsNullOrEmpty(deliveryNote.DeliveryNoteNumber),
            RetreadShopId = deliveryNote.RetreadShopId,
            DeliveryNoteNumber = deliveryNote.DeliveryNoteNumber,
            DeliveryNoteType = deliveryNote.DeliveryNoteType,
            CasingGroup = deliveryNote.CasingGroup,
            AccountId = deliveryNote.AccountId,
            AccountLocationId = deliveryNote.AccountLocationId,
            AccountName = await names.GetAccountNameByIdAsync(deliveryNote.AccountId),
            AccountLocationName = await names.GetAccountLocationNameByIdAsync(deliveryNote.AccountLocationId),
            AccountType = await names.GetAccountTypeByIdAsync(deliveryNote.AccountId),
            AddressLine1 = await names.GetAccountLocationAddressLine1ByIdAsync(deliveryNote.AccountLocationId),
            AddressLine2 = await names.GetAccountLocationAddressLine2ByIdAsync(deliveryNote.AccountLocationId),
            City = await names.GetAccountLocationCityByIdAsync(deliveryNote.AccountLocationId),
            Region = await names.GetAccountLocationRegionByIdAsync(deliveryNote.AccountLocationId),
            PostalCode = await names.GetAccountLocationPostalCodeByIdAsync(deliveryNote.AccountLocationId),
            DeliveryDate = deliveryNote.DeliveryDate ?? deliveryNote.RequestDeliveryDate,
            CasingCount = casingCounts.TryGetValue(deliveryNote.Id, out var count) ? count : deliveryNote.CasingCount ?? 0,
            ProcessedCasingCount = scannedCasingCounts.GetValueOrDefault(deliveryNote.Id),
            OriginShopId = deliveryNote.OriginShopId ?? deliveryNote.RetreadShopId,
            OriginShopName = await names.GetRetreadShopNameByIdAsync(deliveryNote.OriginShopId ?? deliveryNote.RetreadShopId),
            DestinationShopId = deliveryNote.DestinationShopId,
            DestinationShopName = await names.GetRetreadShopNameByIdAsync(deliveryNote.DestinationShopId),
            DealerDOT = deliveryNote.DealerDOT,
            DealerDOTName = deliveryNote.DealerDOTName,
        };
    }

    public Task<APIResponse<UploadDeliveryNotesResult>> UploadLoadTruckNotesAsync(List<long> deliveryNoteIds, bool markAllAsDelivered)
        => repository.UploadLoadTruckNotesAsync(deliveryNoteIds, markAllAsDelivered);

    public Task<bool> AddDeliveryNoteEmailReportHistoryAsync(DeliveryNoteEmailReportHistory emailReportHistory)
        => repository.AddDeliveryNoteEmailReportHistoryAsync(emailReportHistory);

    /// <summary>
    /// Disposing the service disposes the injected name provider, so both end together.
    /// </summary>
    public void Dispose() => names.Dispose();

    /// <summary>
    /// Id and CasingId both take the local casing's id; unlike the pending-delivery rows, each
    /// casing also carries its location's name.
    /// </summary>
    private async Task<LoadTruckCasingSummary> SummaryAsync(LoadTruckCasing casing) => new()
    {
        Id = casing.Id,
        CasingId = casing.Id,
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
        IsMountedWheel = casing.IsMountedWheel,
        AccountLocationName = await names.GetAccountLocationNameByIdAsync(casing.AccountLocationId),
    };
}
