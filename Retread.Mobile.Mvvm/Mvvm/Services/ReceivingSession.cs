/*
 * Keeps the session's scanned casings in memory, each paired with its document, and mirrors every
 * add, removal or clear into the repository's local store for the shop. Lookups by barcode, by
 * casing id and in batches go to the server through the repository. Each successful result is
 * copied from the API model into the app's model, and its display names are then filled in from
 * the cached master data provider. The in-memory list is the one state the lookups consult to
 * refuse a casing twice. The session owns the names provider and disposes it with itself.
 */
using System.Text.Json;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Responses;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Models.Messages;
using Retread.Mobile.Mvvm.Repositories;
using ReceivingSessionCasing = Retread.Mobile.Mvvm.Models.ReceivingSessionCasing;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The casings scanned for receiving at one shop, each with its document. Look-ups go to the
/// server; a casing already in the session is refused as CasingAlreadyScanned without asking it.
/// Scanned casings are saved locally as they come, and the names the screens show are filled in
/// from the master data.
/// </summary>
internal sealed class ReceivingSession(
    long retreadShopId,
    IReceivingRepository repository,
    IMasterDataService masterDataService,
    ICachedMasterDataProvider names) : IReceivingSession
{
    /// <summary>
    /// Pairs kept in scan order; Item1's Id is the key for replacing, removing and duplicate
    /// checks, while the barcode check in LookupBarcodeAsync compares Item1's Barcode.
    /// </summary>
    private readonly List<(ReceivingSessionCasing, ReceivingSessionDocument)> _scanned = [];
    /// <summary>
    /// Filled by the first casing augmented and kept for the life of the session, so a later change
    /// to the DOT years in master data is not seen here.
    /// </summary>
    private List<DOTYear>? _dotYears;

    public long RetreadShopId => retreadShopId;

    public async Task ClearScannedCasingsAsync()
    {
        // The local store is cleared first, so if that call throws, the in-memory list stays as it
        // was.
        await repository.ClearLocalCasingsAsync(RetreadShopId);
        _scanned.Clear();
    }

    /// <summary>Null when the server does not answer with the document.</summary>
    public async Task<ReceivingSessionDocument> GetReceivingDocumentAsync(long documentId, ReceivingDocumentType documentType)
    {
        var response = await repository.GetReceivingDocumentAsync(documentId, documentType);
        return response.IsSuccess ? await AugmentDocumentAsync(response.Data) : null!;
    }

    public IReadOnlyList<(ReceivingSessionCasing, ReceivingSessionDocument)> GetScannedCasings() => _scanned.AsReadOnly();

    public async Task<ReceivingBarcodeLookupResult> LookupBarcodeAsync(string barcode)
    {
        var request = new ReceivingBarcodeLookupRequestMessage { Barcode = barcode };
        // The barcode check ignores case and runs before any server call, so "ab12" is refused
        // while "AB12" is in the session. ResultOfAsync then also checks the returned casing's id.
        return _scanned.Any(x => string.Equals(x.Item1.Barcode, barcode, StringComparison.OrdinalIgnoreCase))
            ? new ReceivingBarcodeLookupResult { Request = request, ErrorCode = ErrorCodes.CasingAlreadyScanned }
            : await ResultOfAsync(await repository.LookupBarcodeAsync(barcode, RetreadShopId), request);
    }

    public async Task<ReceivingBarcodeLookupResult> LookupCasingAsync(long? casingId)
        => await ResultOfAsync(await repository.LookupCasingAsync(casingId, RetreadShopId), new ReceivingBarcodeLookupRequestMessage { CasingId = casingId });

    public Task RemoveScannedCasingAsync(ReceivingSessionCasing casing) => RemoveScannedCasingAsync(casing.Id);

    public async Task RemoveScannedCasingAsync(long casingId)
    {
        // Memory is updated before the local delete, so a failing delete leaves the casing out of
        // the session but still in the local store.
        _scanned.RemoveAll(x => x.Item1.Id == casingId);
        await repository.DeleteLocalCasingAsync(RetreadShopId, casingId);
    }

    /// <summary>A casing scanned again replaces its earlier entry.</summary>
    public async Task ScanCasingAsync(ReceivingSessionCasing casing, ReceivingSessionDocument document)
    {
        // Removing by id before adding moves a rescanned casing to the end of the list rather than
        // keeping its old position.
        _scanned.RemoveAll(x => x.Item1.Id == casing.Id);
        _scanned.Add((casing, document));
        await repository.SaveLocalCasingAsync(RetreadShopId, casing);
    }

    public async Task<ReceivingSessionCasing> AugmentCasingDataAsync(ReceivingCasingSummary casing)
    {
        // Copy round-trips through JSON with the summary's runtime type, so each serialized
        // property lands in the same-named property of the session casing. The display names below
        // start unset and are filled in one by one.
        var augmented = Copy<ReceivingSessionCasing>(casing);
        _dotYears ??= await masterDataService.GetDOTYearsAsync();
        augmented.ItemCode = await names.GetItemCodeByIdAsync(casing.ItemCodeId);
        // DotWeek 5 with a DOT year shown as "21" gives "0521". A week whose year id matches
        // nothing gives just "05", and no week gives null.
        augmented.DotAge = casing.DotWeek is int week ? $"{week:00}{_dotYears.FirstOrDefault(x => x.Id == casing.DotYearId)?.DisplayDOTYear}" : null;
        augmented.TireSizeName = await names.GetTireSizeByIdAsync(casing.TireSizeId);
        augmented.TireBrandName = await names.GetTireBrandByIdAsync(casing.TireBrandId);
        augmented.TirePatternName = await names.GetTirePatternByIdAsync(casing.TirePatternId);
        // The optional pattern and width ids are checked first, so no name lookup is made for a
        // null id.
        augmented.RetreadPatternName = casing.RequestedPCTPatternId == null ? null : await names.GetRetreadPatternByIdAsync(casing.RequestedPCTPatternId);
        augmented.RetreadWidthName = casing.RequestedPCTWidthId == null ? null : await names.GetPCTWidthByIdAsync(casing.RequestedPCTWidthId);
        return augmented;
    }

    public async Task<List<ReceivingSessionCasing>> AugmentCasingDataBatchAsync(List<ReceivingCasingSummary> casings)
    {
        var augmented = new List<ReceivingSessionCasing>();
        foreach (var casing in casings)
        {
            augmented.Add(await AugmentCasingDataAsync(casing));
        }

        return augmented;
    }

    /// <summary>
    /// One result per message, in the same order; a batch the server refuses as a whole fails
    /// every message with its error.
    /// </summary>
    public async Task<List<ReceivingBarcodeLookupResult>> LookupCasingsBatchAsync(List<ReceivingBarcodeLookupRequestMessage> messages)
    {
        var response = await repository.LookupCasingsBatchAsync(messages, RetreadShopId);
        if (!response.IsSuccess)
        {
            // Every request is paired with the batch's error code and message, so the caller still
            // gets one failed result per request.
            return messages.Select(x => new ReceivingBarcodeLookupResult { Request = x, ErrorCode = response.ErrorCode, Message = response.ErrorMessage }).ToList();
        }

        // Caches augmented documents by reference, so casings of the same document share one
        // instance and its names are looked up only once.
        var documents = new Dictionary<string, ReceivingSessionDocument>();
        var results = new List<ReceivingBarcodeLookupResult>();
        // Results are paired with messages by position, so the server's results must come back in
        // the order of the requests.
        foreach (var (item, request) in response.Data.Results.Zip(messages))
        {
            var result = new ReceivingBarcodeLookupResult { Request = request, Success = item.Success, ErrorCode = item.ErrorCode, Message = item.Message };
            if (item.Success)
            {
                var reference = item.Data.DocumentReference;
                if (!documents.TryGetValue(reference, out var document))
                {
                    // The first time a reference appears, its document is taken from the
                    // response's documents and augmented; later casings with that reference reuse
                    // it.
                    documents[reference] = document = await AugmentDocumentAsync(response.Data.Documents[reference]);
                }

                result.Casing = await AugmentCasingDataAsync(item.Data.Casing);
                result.Document = document;
            }

            results.Add(result);
        }

        return results;
    }

    /// <summary>
    /// The names provider passed in is disposed with the session, so it must not be used by code
    /// that outlives the session.
    /// </summary>
    public void Dispose() => names.Dispose();

    /// <summary>
    /// Shared by barcode and casing-id lookups. A refused response carries the server's error, and
    /// a casing already in the session gets CasingAlreadyScanned. Only otherwise are the casing and
    /// its document augmented.
    /// </summary>
    private async Task<ReceivingBarcodeLookupResult> ResultOfAsync(APIResponse<ReceivingCasingQueryResult> response, ReceivingBarcodeLookupRequestMessage request)
    {
        if (!response.IsSuccess)
        {
            return new ReceivingBarcodeLookupResult { Request = request, ErrorCode = response.ErrorCode, Message = response.ErrorMessage };
        }

        // This id check also covers lookups by casing id, and barcodes that differ from the one
        // scanned but reach the same casing.
        if (_scanned.Any(x => x.Item1.Id == response.Data.Casing.Id))
        {
            return new ReceivingBarcodeLookupResult { Request = request, ErrorCode = ErrorCodes.CasingAlreadyScanned };
        }

        return new ReceivingBarcodeLookupResult
        {
            Request = request,
            Success = true,
            Casing = await AugmentCasingDataAsync(response.Data.Casing),
            Document = await AugmentDocumentAsync(response.Data.Document),
        };
    }

    private async Task<ReceivingSessionDocument> AugmentDocumentAsync(ReceivingDocumentSummary document)
    {
        var augmented = Copy<ReceivingSessionDocument>(document);
        augmented.AccountName = await names.GetAccountNameByIdAsync(document.AccountId);
        augmented.AccountLocation = await names.GetAccountLocationNameByIdAsync(document.AccountLocationId);
        augmented.AccountType = await names.GetAccountTypeByIdAsync(document.AccountId);
        augmented.OriginShopName = await names.GetRetreadShopNameByIdAsync(document.OriginShopId);
        augmented.DestinationShopName = await names.GetRetreadShopNameByIdAsync(document.DestinationShopId);
        return augmented;
    }

    /// <summary>The API model's values in the app's subclass of it.</summary>
    private static T Copy<T>(object value) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value, value.GetType()))!;
}
