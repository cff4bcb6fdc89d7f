// Part of the stand-in for the company's REST API: the load-truck routes. It holds the delivery
// notes that wait to be loaded at the shops (the seed's "LoadTruck" "Notes", with their casings),
// the casings in stock at the shops ("LoadTruck" "Casings"), checks a scanned casing against a
// note, and stores the notes that trucks upload, with their casings and e-mail reports.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;

namespace RetreadApi;

/// <summary>The delivery notes of the server, the casings in stock and the e-mail reports that came with uploads.</summary>
public sealed class LoadTruckStore
{
    private const string MessageNotFound = "BarCodeNotFound";

    /// <summary>A note in one of these states waits at its shop to be loaded on a truck.</summary>
    private static readonly DeliveryNoteStatus[] Waiting =
        [DeliveryNoteStatus.None, DeliveryNoteStatus.PendingPickup, DeliveryNoteStatus.ArrangingForDelivery, DeliveryNoteStatus.PreparingTransfer, DeliveryNoteStatus.ReadyForTransfer];

    private readonly Lock _lock = new();
    private readonly ApiStore _store;
    private int _nextNumber = 9000;

    public LoadTruckStore(ApiStore store, string seedPath)
    {
        _store = store;
        var seed = JsonNode.Parse(File.ReadAllText(seedPath))["LoadTruck"];
        Notes = seed?["Notes"]?.Deserialize<List<DeliveryNote>>() ?? [];
        Stock = seed?["Casings"]?.Deserialize<List<DeliveryNoteCasing>>() ?? [];
    }

    public List<DeliveryNote> Notes { get; }

    /// <summary>The casings at the shops that stand on no note.</summary>
    public List<DeliveryNoteCasing> Stock { get; }

    public List<DeliveryNoteEmailReportHistory> Emails { get; } = [];

    /// <summary>The waiting notes of the user's shops, with their casings.</summary>
    public APIResponse WaitingNotes(SeedUser user)
    {
        lock (_lock)
        {
            return new APIResponse<List<DeliveryNote>> { Data = Notes.Where(x => IsWaiting(x) && user.User.RetreadShopIds.Contains(x.RetreadShopId)).ToList() };
        }
    }

    public APIResponse Casings(long deliveryNoteId)
    {
        lock (_lock)
        {
            return Notes.FirstOrDefault(x => x.Id == deliveryNoteId) is { } note
                ? new APIResponse<List<DeliveryNoteCasing>> { Data = note.Casings ?? [] }
                : new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = MessageNotFound };
        }
    }

    /// <summary>The waiting note of the user's shops that holds a casing of the barcode.</summary>
    public APIResponse NoteOf(SeedUser user, string barcode)
    {
        lock (_lock)
        {
            return Notes.FirstOrDefault(x => IsWaiting(x) && user.User.RetreadShopIds.Contains(x.RetreadShopId) && (x.Casings ?? []).Any(c => Same(c.Barcode, barcode))) is { } note
                ? new APIResponse<DeliveryNote> { Data = note }
                : new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = MessageNotFound };
        }
    }

    /// <summary>
    /// Checks a scanned casing against a note. A casing on a waiting note answers with that note
    /// when the scan is for no note (DeliveryNoteId 0) or for that note; on another note it is
    /// refused. A casing in stock must be at the note's shop and suit its type: a delivery note
    /// takes the casings of its account, transfers take casings that are not rejected, a pending
    /// NRT transfer only rejected ones. A barcode that several casings hold answers with all of
    /// them, unless the query names the casing.
    /// </summary>
    public APIResponse Lookup(DeliveryNoteCasingQuery query)
    {
        lock (_lock)
        {
            var found = Stock.Concat(Notes.Where(IsWaiting).SelectMany(x => x.Casings ?? []))
                .Where(x => Same(x.Barcode, query.Barcode) && (query.CasingId == null || x.Id == query.CasingId))
                .ToList();
            if (found.Count == 0)
            {
                return Refuse(ErrorCodes.NotFound, MessageNotFound);
            }

            if (found.Count > 1)
            {
                return Refuse(ErrorCodes.DuplicateCasingsFoundForDeliveryNoteCasingBarcode, nameof(ErrorCodes.DuplicateCasingsFoundForDeliveryNoteCasingBarcode), new DeliveryNoteCasingsQueryResult { DuplicateDeliveryNoteCasingList = found });
            }

            var casing = found[0];
            if (casing.DeliveryNoteId != 0)
            {
                return query.DeliveryNoteId == 0 || query.DeliveryNoteId == casing.DeliveryNoteId
                    ? new APIResponse<DeliveryNoteCasingsQueryResult> { Data = new() { DeliveryNoteCasing = casing } }
                    : Refuse(ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote, nameof(ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote));
            }

            if (query.DeliveryNoteId == 0)
            {
                return Refuse(ErrorCodes.NotFound, MessageNotFound);
            }

            if (casing.RetreadShopId != (query.DeliveryNoteOriginShopId ?? query.RetreadShopId))
            {
                return Refuse(ErrorCodes.CasingWrongRetreadShop, nameof(ErrorCodes.CasingWrongRetreadShop), new DeliveryNoteCasingsQueryResult
                {
                    CasingWrongRetreadShopDetail = new CasingWrongRetreadShopDetail { RetreadShopName = ShopName(casing.RetreadShopId), WorkOrderNumber = casing.WorkOrderNumber?.ToString() },
                });
            }

            var refusal = query.DeliveryNoteType switch
            {
                DeliveryNoteType.DeliveryNote when casing.AccountId != (query.DeliveryNoteAccountId ?? query.AccountId) => ErrorCodes.CasingInvalidForDeliveryNote,
                DeliveryNoteType.InternalTransfer when casing.IsRejected => ErrorCodes.CasingInvalidForInternalTransfer,
                DeliveryNoteType.PlantToPlantTransfer when casing.IsRejected => ErrorCodes.CasingInvalidForPlantToPlantTransfer,
                DeliveryNoteType.PendingNRTTransfer when !casing.IsRejected => ErrorCodes.CasingInvalidForPendingNRTTransfer,
                _ => ErrorCodes.Success,
            };
            if (refusal != ErrorCodes.Success)
            {
                return Refuse(refusal, refusal.ToString());
            }

            var onNote = JsonSerializer.Deserialize<DeliveryNoteCasing>(JsonSerializer.Serialize(casing));
            onNote.DeliveryNoteId = query.DeliveryNoteId;
            return new APIResponse<DeliveryNoteCasingsQueryResult> { Data = new() { DeliveryNoteCasing = onNote } };
        }
    }

    /// <summary>
    /// Stores each note with its loaded casings (which leave the stock), numbered when it is new,
    /// now in delivery (none of its casings delivered yet) or in transfer, or delivered when all
    /// are to be marked so; and keeps the e-mail reports. A delivery note without its customer's
    /// location fails.
    /// </summary>
    public APIResponse Upload(UploadDeliveryNotesQuery query)
    {
        var result = new UploadDeliveryNotesResult { Successful = [], Failed = [] };
        lock (_lock)
        {
            foreach (var note in query.DeliveryNotes ?? [])
            {
                if (note.DeliveryNoteType == DeliveryNoteType.DeliveryNote && note.AccountLocationId == null)
                {
                    result.Failed.Add(new DeliveryNotesError { DeliveryNoteId = note.Id, ErrorCode = ErrorCodes.DeliveryNoteUploadProcessDeliveriesFailed, ErrorMessage = "errFleetLocationRequired" });
                    continue;
                }

                var casings = (query.DeliveryNoteCasings ?? []).Where(x => x.DeliveryNoteId == note.Id).ToList();
                Stock.RemoveAll(x => casings.Any(c => c.Id == x.Id));
                Notes.RemoveAll(x => x.Id == note.Id);
                note.DeliveryNoteNumber ??= $"LT-{++_nextNumber}";
                note.Casings = casings;
                note.CasingCount = casings.Count;
                note.Status = query.MarkAllAsDelivered ? DeliveryNoteStatus.Delivered
                    : note.DeliveryNoteType == DeliveryNoteType.DeliveryNote ? DeliveryNoteStatus.InDelivery : DeliveryNoteStatus.TransferInProgress;
                casings.ForEach(x => x.Scanned = note.Status != DeliveryNoteStatus.InDelivery);
                Notes.Add(note);
                result.Successful.Add(note.Id);
            }

            Emails.AddRange((query.Emails ?? []).Where(x => result.Successful.Contains(x.DeliveryNoteId)));
        }

        return new APIResponse<UploadDeliveryNotesResult> { Data = result };
    }

    private static bool IsWaiting(DeliveryNote note) => Waiting.Contains(note.Status) && !note.Deleted;

    private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    private static APIResponse<DeliveryNoteCasingsQueryResult> Refuse(int errorCode, string message, DeliveryNoteCasingsQueryResult data = null)
        => new() { ErrorCode = errorCode, ErrorMessage = message, Data = data ?? new() };

    private string ShopName(long shopId)
        => _store.Sets["retreadshops"].FirstOrDefault(x => x["Id"].GetValue<long>() == shopId)?["UniqueName"]?.GetValue<string>();
}

/// <summary>Maps the load-truck routes (listed at the top of Program.cs).</summary>
public static class LoadTruckRoutes
{
    public static void Map(WebApplication app)
    {
        var store = app.Services.GetRequiredService<ApiStore>();
        var loadTruck = app.Services.GetRequiredService<LoadTruckStore>();
        app.MapGet("api/loadtruck/notes", (HttpContext http) => With(http, store, loadTruck.WaitingNotes));
        app.MapGet("api/loadtruck/notes/{id}/casings", (long id, HttpContext http) => With(http, store, _ => loadTruck.Casings(id)));
        app.MapGet("api/loadtruck/notes/barcode/{barcode}", (string barcode, HttpContext http) => With(http, store, user => loadTruck.NoteOf(user, barcode)));
        app.MapPost("api/loadtruck/casings/lookup", (DeliveryNoteCasingQuery x, HttpContext http) => With(http, store, _ => loadTruck.Lookup(x)));
        app.MapPost("api/loadtruck/upload", (UploadDeliveryNotesQuery x, HttpContext http) => With(http, store, _ => loadTruck.Upload(x)));
    }

    private static IResult With(HttpContext http, ApiStore store, Func<SeedUser, APIResponse> answer)
        => store.UserOf(http.Request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty)) is { } user
            ? Results.Ok(answer(user))
            : Results.Json(ApiStore.Refused(ApiStore.AccessDenied), statusCode: StatusCodes.Status401Unauthorized);
}
