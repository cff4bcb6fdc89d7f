/*
 * Builds the screens' view of move-casing delivery notes and their casings from the delivery-note
 * repository, with names filled in from the names cache. On reads, AugmentDeliveryNote turns raw
 * notes into DeliveryNoteSummary objects and SummaryAsync turns raw casings into
 * MoveCasingCasingSummary objects. On writes, NoteAsync rebuilds a MoveCasingDeliveryNote and
 * Casing builds a MoveCasingCasing from the summaries before the repository uploads them. Deletes,
 * duplicate checks, completion and PDF fetches pass straight through to the repository. Dispose
 * passes on to the names cache.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The move-casing notes of a site as the screens show them (with the names of their account,
/// location, shops and dealer), kept on the server: each note is created, filled, completed or
/// deleted there, casing by casing. Each user has its own, with its own cache of names, and
/// disposes it.
/// </summary>
internal sealed class MoveCasingDeliveryNoteService(
    IDeliveryNoteRepository repository,
    IUserSessionService userSessionService,
    ICachedMasterDataProvider names) : IMoveCasingDeliveryNoteService
{
    /// <summary>
    /// Built once and shared by all instances. Its only map, MoveCasingCasing to
    /// DeliveryNoteCasing, lets both casing shapes go through one summary builder.
    /// </summary>
    private static readonly IMapper Mapper = new MapperConfiguration(config => config.CreateMap<MoveCasingCasing, DeliveryNoteCasing>()).CreateMapper();

    public async Task<APIResponse<List<DeliveryNoteSummary>>> GetMoveCasingDeliveryNotesSummaryAsync(long retreadShopId)
    {
        var response = await repository.GetMoveCasingDeliveryNotesAsync(retreadShopId);
        var summaries = new List<DeliveryNoteSummary>();
        // A null Data gives an empty list while the error code and message are still copied, so a
        // failed call returns an empty list that carries the error.
        foreach (var note in response.Data ?? [])
        {
            // Notes are augmented one at a time, each awaiting its own name lookups.
            summaries.Add(await AugmentDeliveryNote(note));
        }

        return new APIResponse<List<DeliveryNoteSummary>> { ErrorCode = response.ErrorCode, ErrorMessage = response.ErrorMessage, Data = summaries };
    }

    /// <summary>
    /// The as cast turns a note of any other type into null.
    /// </summary>
    public async Task<MoveCasingDeliveryNote> GetMoveCasingDeliveryNoteByIdAsync(long deliveryNoteId)
        => await repository.GetDeliveryNoteByIdAsync(deliveryNoteId) as MoveCasingDeliveryNote;

    public async Task<DeliveryNoteSummary> GetMoveCasingDeliveryNoteSummaryAsync(long deliveryNoteId)
        => await GetMoveCasingDeliveryNoteByIdAsync(deliveryNoteId) is { } note ? await AugmentDeliveryNote(note) : null;

    /// <summary>The note with the names of its account, location, shops and dealer; the counts given win over the note's own.</summary>
    public async Task<DeliveryNoteSummary> AugmentDeliveryNote(DeliveryNote deliveryNote, Dictionary<long, int> scannedCasingCounts = null, Dictionary<long, int> casingCounts = null)
    {
        // The dealer list is fetched only when the note names a destination dealer. It is fetched
        // for the note's shop and matched by id, so a dealer of another shop yields null.
        var dealer = deliveryNote.DestinationDealerDOTId == null ? null
            : (await repository.GetDealerDOTByShopIdAsync(deliveryNote.RetreadShopId)).FirstOrDefault(x => x.Id == deliveryNote.DestinationDealerDOTId);
        // The count comes from casingCounts, then the note's CasingCount, then 0. A non-null
        // dictionary gives 0 for a missing key, so with casingCounts {5: 3} note 7 gets 0, not its
        // own count. ProcessedCasingCount follows the same rule, falling back to count only when
        // scannedCasingCounts is null.
        var count = casingCounts?.GetValueOrDefault(deliveryNote.Id) ?? deliveryNote.CasingCount ?? 0;
        // A note counts as from the web when it has a delivery note number. The origin falls back
        // to the note's shop, the dealer fields on the note win over the looked-up dealer, and
        // CompletedAt is UpdatedAt for delivered notes only.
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
            DeliveryDate = deliveryNote.DeliveryDate ?? deliveryNote.RequestDeliveryDate,
            CasingCount = count,
            ProcessedCasingCount = scannedCasingCounts?.GetValueOrDefault(deliveryNote.Id) ?? count,
            OriginShopId = deliveryNote.OriginShopId ?? deliveryNote.RetreadShopId,
            OriginShopName = await names.GetRetreadShopNameByIdAsync(deliveryNote.OriginShopId ?? deliveryNote.RetreadShopId),
            DestinationShopId = deliveryNote.DestinationShopId,
            DestinationShopName = await names.GetRetreadShopNameByIdAsync(deliveryNote.DestinationShopId),
            DealerDOT = deliveryNote.DealerDOT ?? dealer?.DOTNumber,
            DealerDOTName = deliveryNote.DealerDOTName ?? dealer?.Name,
            DestinationDealerDOTId = deliveryNote.DestinationDealerDOTId,
            SpecialInstruction = deliveryNote.SpecialInstruction,
            CreatedAt = deliveryNote.CreatedAt,
            CompletedAt = deliveryNote.Status == DeliveryNoteStatus.Delivered ? deliveryNote.UpdatedAt : null,
        };
    }

    public async Task<List<MoveCasingCasingSummary>> GetMoveCasingCasingsSummaryAsync(long deliveryNoteId)
    {
        var summaries = new List<MoveCasingCasingSummary>();
        // Each casing is mapped and named in sequence.
        foreach (var casing in await repository.GetMoveCasingCasingsAsync(deliveryNoteId))
        {
            summaries.Add(await SummaryAsync(casing));
        }

        return summaries;
    }

    /// <summary>Checks a barcode for a note on the server; several casings holding it come back for the user to pick one.</summary>
    public async Task<MoveCasingBarcodeLookupResult> LookupBarcodeAsync(DeliveryNoteCasingQuery deliveryNoteCasingQuery)
    {
        var response = await repository.LookupBarcodeAsync(deliveryNoteCasingQuery);
        var result = new MoveCasingBarcodeLookupResult
        {
            ErrorCode = response.ErrorCode,
            ErrorMessage = response.ErrorMessage,
            DuplicateCasings = response.Data?.DuplicateDeliveryNoteCasingList ?? [],
        };
        // A casing is summarized only on success with a casing. Otherwise NotFound is set, unless
        // the server already gave an error code. Duplicates are passed on either way, so a reply
        // with only duplicates still reports NotFound.
        if (response.IsSuccess && response.Data?.DeliveryNoteCasing is { } casing)
        {
            result.Casing = await SummaryAsync(casing);
        }
        else
        {
            result.ErrorCode ??= ErrorCodes.NotFound;
        }

        return result;
    }

    /// <summary>Creates (or changes) the note on the server, as the user who makes it.</summary>
    public async Task<APIResponse<UploadDeliveryNotesResult>> UploadMoveCasingNoteAsync(DeliveryNoteSummary deliveryNoteSummary, MoveCasingCasingSummary moveCasingCasingSummary = null)
        => await repository.UploadMoveCasingNoteAsync(await NoteAsync(deliveryNoteSummary), Casing(deliveryNoteSummary, moveCasingCasingSummary));

    /// <summary>Puts the casing (with its new barcode, for stock to fleet) on the note on the server.</summary>
    public async Task<APIResponse> UploadMoveCasingCasingAsync(DeliveryNoteSummary deliveryNoteSummary, MoveCasingCasingSummary moveCasingCasingSummary)
        => await repository.UploadMoveCasingCasingAsync(await NoteAsync(deliveryNoteSummary), Casing(deliveryNoteSummary, moveCasingCasingSummary));

    /// <summary>
    /// Only success is reported; the server's error details are dropped.
    /// DeleteMoveCasingCasingAsync below works the same way.
    /// </summary>
    public async Task<bool> DeleteMoveCasingDeliveryNoteAsync(long deliveryNoteId) => (await repository.DeleteMoveCasingDeliveryNoteAsync(deliveryNoteId)).IsSuccess;

    public async Task<bool> DeleteMoveCasingCasingAsync(long deliveryNoteId, long casingId) => (await repository.DeleteMoveCasingCasingAsync(deliveryNoteId, casingId)).IsSuccess;

    public Task<List<MoveCasingsDuplicatedBarcode>> CheckForDuplicateBarcodesAsync(List<MoveCasingCasingSummary> casings) => repository.CheckForDuplicateBarcodesAsync(casings);

    public Task<APIResponse> CompleteMoveCasingNoteAsync(long deliveryNoteId, DeliveryNoteEmailReportHistory emailData) => repository.CompleteMoveCasingNoteAsync(deliveryNoteId, emailData);

    public async Task<List<DeliveryNoteSummary>> GetPreviousDocumentsByDateAsync(DateTime date, long retreadShopId)
    {
        var summaries = new List<DeliveryNoteSummary>();
        foreach (var note in await repository.GetPreviousDocumentsByDateAsync(date, retreadShopId))
        {
            // Each earlier note gets the same augmentation as the summary list, in sequence.
            summaries.Add(await AugmentDeliveryNote(note));
        }

        return summaries;
    }

    public Task<byte[]> GetMoveCasingPDFAsBytesAsync(long documentId) => repository.GetMoveCasingPDFAsBytesAsync(documentId);

    public Task<List<DealerDOT>> GetDealerDOTByShopIdAsync(long retreadShopId) => repository.GetDealerDOTByShopIdAsync(retreadShopId);

    /// <summary>
    /// Releases the names cache this service was given.
    /// </summary>
    public void Dispose() => names.Dispose();

    /// <summary>The note as the device holds it, with the summary's choices; a new one when the device holds none.</summary>
    private async Task<MoveCasingDeliveryNote> NoteAsync(DeliveryNoteSummary summary)
    {
        // The current username always goes into UpdatedBy, and into CreatedBy only when the note
        // is new.
        var user = userSessionService.CurrentUserContext.User.Username;
        // When the device holds no such note, or holds one of another type, a fresh note is built
        // with the summary's id, created now in UTC and arranging for delivery.
        var note = await GetMoveCasingDeliveryNoteByIdAsync(summary.Id) ?? new MoveCasingDeliveryNote
        {
            Id = summary.Id,
            CreatedAt = DateTime.UtcNow,
            CreatedBy = user,
            Status = DeliveryNoteStatus.ArrangingForDelivery,
        };
        note.RetreadShopId = summary.RetreadShopId;
        // The origin falls back to the note's shop, as AugmentDeliveryNote does when it reads
        // notes.
        note.OriginShopId = summary.OriginShopId ?? summary.RetreadShopId;
        note.DeliveryNoteType = summary.DeliveryNoteType;
        note.CasingGroup = summary.CasingGroup;
        note.AccountId = summary.AccountId;
        note.AccountLocationId = summary.AccountLocationId;
        note.DestinationDealerDOTId = summary.DestinationDealerDOTId;
        note.DeliveryDate = summary.DeliveryDate;
        note.SpecialInstruction = summary.SpecialInstruction;
        note.UpdatedBy = user;
        return note;
    }

    /// <summary>
    /// A null casing summary gives null, so a note-only upload sends no casing. Every casing sent
    /// is marked scanned, takes its note id and shop from the note summary, and sends NewBarcode as
    /// DestinationBarcode.
    /// </summary>
    private static MoveCasingCasing Casing(DeliveryNoteSummary note, MoveCasingCasingSummary casing) => casing == null ? null : new MoveCasingCasing
    {
        Id = casing.Id,
        DeliveryNoteId = note.Id,
        Barcode = casing.Barcode,
        DestinationBarcode = casing.NewBarcode,
        RetreadShopId = note.RetreadShopId,
        Scanned = true,
    };

    /// <summary>
    /// Mapping to a DeliveryNoteCasing first lets casings from the casing list and from the barcode
    /// lookup share one builder.
    /// </summary>
    private Task<MoveCasingCasingSummary> SummaryAsync(MoveCasingCasing casing) => SummaryAsync(Mapper.Map<DeliveryNoteCasing>(casing));

    /// <summary>
    /// Each id becomes a name through the names cache, one awaited lookup after another.
    /// TreadDesign uses the applied pattern when one is set, else the requested one, and IsScanned
    /// is always true.
    /// </summary>
    private async Task<MoveCasingCasingSummary> SummaryAsync(DeliveryNoteCasing casing) => new()
    {
        Id = casing.Id,
        DeliveryNoteId = casing.DeliveryNoteId,
        Barcode = casing.Barcode,
        NewBarcode = casing.DestinationBarcode,
        RFID = casing.RFID,
        ItemCode = await names.GetItemCodeByIdAsync(casing.ItemCodeId),
        LineNumber = casing.LineNumber,
        TireSize = await names.GetTireSizeByIdAsync(casing.TireSizeId),
        TireBrand = await names.GetTireBrandByIdAsync(casing.TireBrandId),
        TireSeries = await names.GetTirePatternByIdAsync(casing.TirePatternId),
        RequestedPattern = await names.GetRetreadPatternByIdAsync(casing.RequestedPCTPatternId),
        RequestedPCTWidth = await names.GetPCTWidthByIdAsync(casing.RequestedPCTWidthId),
        TreadDesign = await names.GetRetreadPatternByIdAsync(casing.AppliedPCTPatternId ?? casing.RequestedPCTPatternId),
        AccountLocation = await names.GetAccountLocationNameByIdAsync(casing.AccountLocationId),
        FinishedGoodItemTwoOrThreePartCode = casing.FinishedGoodItemTwoOrThreePartCode,
        IsRejected = casing.IsRejected,
        IsScanned = true,
        IsMountedWheel = casing.IsMountedWheel,
    };
}
