// Part of the stand-in for the company's REST API: the move-casing routes. It holds the casings in
// stock at the shops (the seed's "MoveCasings" "Casings") and the move-casing notes ("Notes"):
// stock moved to a fleet (each casing taking a new barcode there) or exported to an external
// dealer. Notes are made, filled casing by casing, completed (the casings then leave the stock)
// or deleted here, and a PDF is built of a completed one.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;

namespace RetreadApi;

/// <summary>The move-casing notes of the server and the casings in stock at the shops.</summary>
public sealed class MoveCasingStore
{
    private readonly Lock _lock = new();
    private readonly ApiStore _store;
    private readonly CollectionStore _collection;
    private int _nextNumber = 9100;

    public MoveCasingStore(ApiStore store, CollectionStore collection, string seedPath)
    {
        _store = store;
        _collection = collection;
        var seed = JsonNode.Parse(File.ReadAllText(seedPath))["MoveCasings"];
        Notes = seed?["Notes"]?.Deserialize<List<DeliveryNote>>() ?? [];
        Stock = seed?["Casings"]?.Deserialize<List<DeliveryNoteCasing>>() ?? [];
    }

    public List<DeliveryNote> Notes { get; }

    public List<DeliveryNoteCasing> Stock { get; }

    public List<DeliveryNoteEmailReportHistory> Emails { get; } = [];

    /// <summary>The shop's open notes, each with its casing count.</summary>
    public APIResponse OpenNotes(long retreadShopId)
    {
        lock (_lock)
        {
            return new APIResponse<List<DeliveryNote>> { Data = Notes.Where(x => IsOpen(x) && x.RetreadShopId == retreadShopId).Select(Counted).ToList() };
        }
    }

    /// <summary>The shop's notes completed on the date or later.</summary>
    public APIResponse Completed(long retreadShopId, DateTime date)
    {
        lock (_lock)
        {
            return new APIResponse<List<DeliveryNote>>
            {
                Data = Notes.Where(x => x.Status == DeliveryNoteStatus.Delivered && !x.Deleted && x.RetreadShopId == retreadShopId && x.UpdatedAt.Date >= date.Date).Select(Counted).ToList(),
            };
        }
    }

    public APIResponse Casings(long deliveryNoteId)
    {
        lock (_lock)
        {
            return Notes.FirstOrDefault(x => x.Id == deliveryNoteId && !x.Deleted) is { } note
                ? new APIResponse<List<DeliveryNoteCasing>> { Data = note.Casings ?? [] }
                : NotFound();
        }
    }

    /// <summary>
    /// Stores a new note (numbered, open) or the changes to an open one, with its dealer's DOT
    /// code and name, and its first casing when one comes. A stock-to-fleet note needs its fleet's
    /// location, an export its dealer.
    /// </summary>
    public APIResponse Save(UploadDeliveryNoteCasingQuery query, SeedUser user)
    {
        var note = query.DeliveryNote;
        var result = new UploadDeliveryNotesResult { Successful = [], Failed = [], Outstanding = [] };
        var missing = note.DeliveryNoteType == DeliveryNoteType.StockToFleet ? note.AccountLocationId == null ? "errFleetLocationRequired" : null
            : note.DestinationDealerDOTId == null ? "DealerDOTIsRequired" : null;
        if (missing != null)
        {
            result.Failed.Add(new DeliveryNotesError { DeliveryNoteId = note.Id, ErrorCode = ErrorCodes.DeliveryNoteUploadProcessDeliveriesFailed, ErrorMessage = missing });
            return new APIResponse<UploadDeliveryNotesResult> { Data = result };
        }

        lock (_lock)
        {
            var held = Notes.FirstOrDefault(x => x.Id == note.Id);
            if (held != null && !IsOpen(held))
            {
                return NotFound();
            }

            var dealer = _store.Sets["dealerdots"].FirstOrDefault(x => x["Id"].GetValue<long>() == note.DestinationDealerDOTId);
            note.DeliveryNoteNumber = held?.DeliveryNoteNumber ?? $"MC-{++_nextNumber}";
            note.Casings = held?.Casings ?? [];
            note.CreatedAt = held?.CreatedAt ?? DateTime.UtcNow;
            note.CreatedBy = held?.CreatedBy ?? user.User.Username;
            note.Status = DeliveryNoteStatus.ArrangingForDelivery;
            note.DealerDOT = dealer?["DOTNumber"]?.GetValue<string>();
            note.DealerDOTName = dealer?["Name"]?.GetValue<string>();
            note.UpdatedAt = DateTime.UtcNow;
            Notes.Remove(held);
            Notes.Add(note);
            if (query.DeliveryNoteCasing != null && AddCasing(note, query.DeliveryNoteCasing) is { IsSuccess: false } refused)
            {
                return refused;
            }

            result.Successful.Add(note.Id);
            result.Outstanding.Add(Counted(note));
        }

        return new APIResponse<UploadDeliveryNotesResult> { Data = result };
    }

    /// <summary>Puts a casing (checked as a lookup checks it) on an open note, or gives it its new barcode there.</summary>
    public APIResponse SaveCasing(UploadDeliveryNoteCasingQuery query)
    {
        lock (_lock)
        {
            return Notes.FirstOrDefault(x => x.Id == query.DeliveryNote?.Id && IsOpen(x)) is { } note ? AddCasing(note, query.DeliveryNoteCasing) : NotFound();
        }
    }

    /// <summary>
    /// Checks a barcode for a note: the casing must be in stock at the note's shop, not rejected,
    /// on no other open note, and, for a finished-goods export, a finished good. A barcode that
    /// several casings hold answers with all of them, unless the query names the casing.
    /// </summary>
    public APIResponse Lookup(DeliveryNoteCasingQuery query)
    {
        lock (_lock)
        {
            var found = Stock.Where(x => Same(x.Barcode, query.Barcode) && (query.CasingId == null || x.Id == query.CasingId)).ToList();
            if (found.Count != 1)
            {
                return found.Count == 0 ? Refuse(ErrorCodes.NotFound, "BarCodeNotFound")
                    : Refuse(ErrorCodes.DuplicateCasingsFoundForDeliveryNoteCasingBarcode, nameof(ErrorCodes.DuplicateCasingsFoundForDeliveryNoteCasingBarcode), found);
            }

            var casing = found[0];
            var stockToFleet = query.DeliveryNoteType == DeliveryNoteType.StockToFleet;
            if (casing.RetreadShopId != (query.DeliveryNoteOriginShopId ?? query.RetreadShopId) || casing.IsRejected)
            {
                return stockToFleet ? Refuse(ErrorCodes.StockToFleetCasingInvalid, nameof(ErrorCodes.StockToFleetCasingInvalid))
                    : Refuse(ErrorCodes.RetreaderTransferExportCasingInvalid, nameof(ErrorCodes.RetreaderTransferExportCasingInvalid));
            }

            if (query.CasingGroup is CasingGroup.RetreadersExportFinishedGoodProductionTransfer or CasingGroup.RetreadersExportFinishedGoodNonProductionTransfer
                && string.IsNullOrEmpty(casing.FinishedGoodItemTwoOrThreePartCode))
            {
                return Refuse(ErrorCodes.RetreaderTransferExportCasingNotFinishedGoods, nameof(ErrorCodes.RetreaderTransferExportCasingNotFinishedGoods));
            }

            if (Notes.Any(x => IsOpen(x) && x.Id != query.DeliveryNoteId && (x.Casings ?? []).Any(c => c.Id == casing.Id)))
            {
                return Refuse(ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote, nameof(ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote));
            }

            var onNote = JsonSerializer.Deserialize<DeliveryNoteCasing>(JsonSerializer.Serialize(casing));
            onNote.DeliveryNoteId = query.DeliveryNoteId;
            onNote.DestinationBarcode = Notes.FirstOrDefault(x => x.Id == query.DeliveryNoteId)?.Casings?.FirstOrDefault(x => x.Id == casing.Id)?.DestinationBarcode;
            return new APIResponse<DeliveryNoteCasingsQueryResult> { Data = new() { DeliveryNoteCasing = onNote } };
        }
    }

    /// <summary>The casings that hold one of the barcodes: of stored work orders, in stock, or as the new barcode of a casing on an open note.</summary>
    public APIResponse Duplicates(CasingBarcodeDuplicateQuery query)
    {
        var found = ((APIResponse<List<CasingBarcodeDuplicate>>)_collection.Duplicates(query)).Data;
        lock (_lock)
        {
            found.AddRange(Stock.Where(x => query.Barcodes.Contains(x.Barcode)).Select(x => Duplicate(x.Id, x.Barcode, x.RetreadShopId)));
            found.AddRange(Notes.Where(IsOpen).SelectMany(n => (n.Casings ?? []).Where(x => query.Barcodes.Contains(x.DestinationBarcode)).Select(x => Duplicate(x.Id, x.DestinationBarcode, n.RetreadShopId))));
        }

        return new APIResponse<List<CasingBarcodeDuplicate>> { Data = found };
    }

    public APIResponse DeleteCasing(long deliveryNoteId, long casingId)
    {
        lock (_lock)
        {
            return Notes.FirstOrDefault(x => x.Id == deliveryNoteId && IsOpen(x)) is { } note && note.Casings.RemoveAll(x => x.Id == casingId) > 0 ? new APIResponse() : NotFound();
        }
    }

    public APIResponse DeleteNote(long deliveryNoteId)
    {
        lock (_lock)
        {
            if (Notes.FirstOrDefault(x => x.Id == deliveryNoteId && IsOpen(x)) is not { } note)
            {
                return NotFound();
            }

            note.Deleted = true;
            return new APIResponse();
        }
    }

    /// <summary>
    /// Closes an open note that holds casings and keeps its e-mail report. Its casings leave the
    /// stock: to the fleet's account (the note keeps their old and new barcodes), or to the dealer.
    /// </summary>
    public APIResponse Complete(UploadMoveCasingNoteQuery query)
    {
        lock (_lock)
        {
            if (Notes.FirstOrDefault(x => x.Id == query.DeliveryNoteId && IsOpen(x)) is not { Casings.Count: > 0 } note)
            {
                return new APIResponse { ErrorCode = ErrorCodes.MoveCasingCompleteUnknownError, ErrorMessage = nameof(ErrorCodes.MoveCasingCompleteUnknownError) };
            }

            foreach (var casing in note.Casings)
            {
                Stock.RemoveAll(x => x.Id == casing.Id);
                if (note.DeliveryNoteType == DeliveryNoteType.StockToFleet)
                {
                    casing.AccountId = note.AccountId;
                    casing.AccountLocationId = note.AccountLocationId;
                }
            }

            note.Status = DeliveryNoteStatus.Delivered;
            note.UpdatedAt = DateTime.UtcNow;
            Emails.AddRange(query.Email ?? []);
            return new APIResponse();
        }
    }

    /// <summary>The PDF report of a completed note: its kind, number, destination and casings.</summary>
    public APIResponse Pdf(long deliveryNoteId)
    {
        lock (_lock)
        {
            if (Notes.FirstOrDefault(x => x.Id == deliveryNoteId && x.Status == DeliveryNoteStatus.Delivered) is not { } note)
            {
                return NotFound();
            }

            var lines = new List<string>
            {
                $"{note.DeliveryNoteType} {note.DeliveryNoteNumber}",
                $"From: {Name("retreadshops", note.RetreadShopId, "UniqueName")}",
                $"To: {(note.DeliveryNoteType == DeliveryNoteType.StockToFleet ? Name("accountlocations", note.AccountLocationId, "LocationName") : $"{note.DealerDOT} {note.DealerDOTName}")}",
                $"Completed: {note.UpdatedAt.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)}",
                $"Casings: {note.Casings.Count}",
            };
            lines.AddRange(note.Casings.Select(x => $"{x.LineNumber}  {x.Barcode}  {x.DestinationBarcode}"));
            return new APIResponse<byte[]> { Data = CollectionStore.PdfOf(lines) };
        }
    }

    private APIResponse AddCasing(DeliveryNote note, DeliveryNoteCasing casing)
    {
        var lookup = Lookup(new DeliveryNoteCasingQuery
        {
            DeliveryNoteId = note.Id, DeliveryNoteType = note.DeliveryNoteType, Barcode = casing?.Barcode, CasingId = casing?.Id,
            RetreadShopId = note.RetreadShopId, DeliveryNoteOriginShopId = note.OriginShopId, CasingGroup = note.CasingGroup,
        });
        if (lookup is not APIResponse<DeliveryNoteCasingsQueryResult> { IsSuccess: true } found)
        {
            return lookup;
        }

        var onNote = found.Data.DeliveryNoteCasing;
        onNote.DestinationBarcode = casing.DestinationBarcode;
        if (note.DeliveryNoteType == DeliveryNoteType.StockToFleet
            && (string.IsNullOrEmpty(onNote.DestinationBarcode) || ((APIResponse<List<CasingBarcodeDuplicate>>)Duplicates(new() { Barcodes = [onNote.DestinationBarcode] })).Data.Any(x => x.CasingId != onNote.Id)))
        {
            return new APIResponse { ErrorCode = ErrorCodes.DeliveryNoteCasingUploadUnknownError, ErrorMessage = "AlreadyInUse" };
        }

        var index = note.Casings.FindIndex(x => x.Id == onNote.Id);
        onNote.LineNumber = (short)(index >= 0 ? note.Casings[index].LineNumber ?? 0 : note.Casings.Select(x => (int)(x.LineNumber ?? 0)).DefaultIfEmpty().Max() + 1);
        if (index >= 0)
        {
            note.Casings[index] = onNote;
        }
        else
        {
            note.Casings.Add(onNote);
        }

        return new APIResponse();
    }

    private static bool IsOpen(DeliveryNote note) => note.Status != DeliveryNoteStatus.Delivered && !note.Deleted;

    private static DeliveryNote Counted(DeliveryNote note)
    {
        note.CasingCount = note.Casings?.Count ?? 0;
        return note;
    }

    private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    private static APIResponse NotFound() => new() { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "BarCodeNotFound" };

    private static APIResponse<DeliveryNoteCasingsQueryResult> Refuse(int errorCode, string message, List<DeliveryNoteCasing> duplicates = null)
        => new() { ErrorCode = errorCode, ErrorMessage = message, Data = new() { DuplicateDeliveryNoteCasingList = duplicates ?? [] } };

    private CasingBarcodeDuplicate Duplicate(long casingId, string barcode, long retreadShopId)
        => new() { CasingId = casingId, Barcode = barcode, RetreadShopName = Name("retreadshops", retreadShopId, "UniqueName") };

    private string Name(string set, long? id, string column)
        => _store.Sets[set].FirstOrDefault(x => x["Id"].GetValue<long>() == id)?[column]?.GetValue<string>();
}

/// <summary>Maps the move-casing routes (listed at the top of Program.cs).</summary>
public static class MoveCasingRoutes
{
    public static void Map(WebApplication app)
    {
        var moves = app.Services.GetRequiredService<MoveCasingStore>();
        app.MapGet("api/movecasings/notes", (long retreadShopId, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.OpenNotes(retreadShopId)));
        app.MapGet("api/movecasings/completed", (long retreadShopId, DateTime date, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.Completed(retreadShopId, date)));
        app.MapGet("api/movecasings/notes/{id}/casings", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.Casings(id)));
        app.MapGet("api/movecasings/notes/{id}/pdf", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.Pdf(id)));
        app.MapPost("api/movecasings/notes", (UploadDeliveryNoteCasingQuery x, HttpContext http) => RetreadApiServer.WithUser(http, user => moves.Save(x, user)));
        app.MapPost("api/movecasings/casings", (UploadDeliveryNoteCasingQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.SaveCasing(x)));
        app.MapPost("api/movecasings/casings/lookup", (DeliveryNoteCasingQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.Lookup(x)));
        app.MapPost("api/movecasings/duplicates", (CasingBarcodeDuplicateQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.Duplicates(x)));
        app.MapPost("api/movecasings/complete", (UploadMoveCasingNoteQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.Complete(x)));
        app.MapDelete("api/movecasings/notes/{noteId}/casings/{casingId}", (long noteId, long casingId, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.DeleteCasing(noteId, casingId)));
        app.MapDelete("api/movecasings/notes/{id}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => moves.DeleteNote(id)));
    }
}
