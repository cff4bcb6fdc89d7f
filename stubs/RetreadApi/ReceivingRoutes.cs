// Part of the stand-in for the company's REST API: receiving. The documents casings arrive on
// (work orders and transfer notes, each with its casings received before and those still pending)
// come from the seed's "Receiving" key; look-ups answer from them, and an upload receives the
// casings at the shop and records the receipt with its report e-mail.
using System.Text.Json;
using System.Text.Json.Nodes;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Messages;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;

namespace RetreadApi;

public static class ReceivingRoutes
{
    public static void Map(WebApplication app)
    {
        var seed = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, app.Configuration.GetValue("Seed", "seed.json"))));
        var receiving = new ReceivingStore(seed["Receiving"].Deserialize<List<ReceivingDocumentSummary>>(new JsonSerializerOptions { PropertyNameCaseInsensitive = true }));
        app.MapPost("api/receiving/lookup", (ReceivingCasingQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => receiving.Lookup(x)));
        app.MapPost("api/receiving/lookup/batch", (ReceivingCasingBatchQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => receiving.Lookup(x)));
        app.MapGet("api/receiving/documents/{id}", (long id, ReceivingDocumentType type, HttpContext http) => RetreadApiServer.WithUser(http, _ => receiving.Document(id, type)));
        app.MapPost("api/receiving/upload", (UploadReceivingSessionQuery x, HttpContext http) => RetreadApiServer.WithUser(http, user => receiving.Upload(x, user)));
    }
}

/// <summary>
/// The receiving documents. A document's Casings are those received, its PendingCasings those on
/// their way; its counts follow the two lists.
/// </summary>
public sealed class ReceivingStore
{
    private readonly List<ReceivingDocumentSummary> _documents;
    private readonly Lock _lock = new();

    public ReceivingStore(List<ReceivingDocumentSummary> documents)
    {
        _documents = documents ?? [];
        foreach (var document in _documents)
        {
            foreach (var casing in document.Casings.Concat(document.PendingCasings))
            {
                casing.DeliveryNoteId = document.Id;
                casing.DeliveryNoteType = document.DocumentType;
            }

            Count(document);
        }
    }

    /// <summary>The receipts recorded, one per upload, with the report e-mail to send.</summary>
    public List<ReceivingEmailQueueMessage> Receipts { get; } = [];

    public APIResponse Lookup(ReceivingCasingQuery query)
    {
        lock (_lock)
        {
            var (document, casing, error) = Check(query);
            return new APIResponse<ReceivingCasingQueryResult>
            {
                ErrorCode = error,
                Data = error == ErrorCodes.Success ? new ReceivingCasingQueryResult { Casing = Copy(casing), Document = Copy(document) } : null,
            };
        }
    }

    /// <summary>One result per query, in order; each document found is given once.</summary>
    public APIResponse Lookup(ReceivingCasingBatchQuery query)
    {
        lock (_lock)
        {
            var result = new ReceivingCasingBatchResult();
            foreach (var request in query.Casings)
            {
                var (document, casing, error) = Check(request);
                var reference = $"{document?.DocumentType}:{document?.Id}";
                result.Results.Add(new ReceivingCasingBatchItem
                {
                    Request = request,
                    Success = error == ErrorCodes.Success,
                    ErrorCode = error == ErrorCodes.Success ? null : error,
                    Data = error == ErrorCodes.Success ? new ReceivingCasingBatchItemData { Casing = Copy(casing), DocumentReference = reference } : null,
                });
                if (error == ErrorCodes.Success)
                {
                    result.Documents.TryAdd(reference, Copy(document));
                }
            }

            return new APIResponse<ReceivingCasingBatchResult> { Data = result };
        }
    }

    public APIResponse Document(long id, ReceivingDocumentType type)
    {
        lock (_lock)
        {
            var document = _documents.FirstOrDefault(x => x.Id == id && x.DocumentType == type);
            return document == null
                ? new APIResponse { ErrorCode = ErrorCodes.NotFound }
                : new APIResponse<ReceivingDocumentSummary> { Data = Copy(document) };
        }
    }

    /// <summary>
    /// Receives each casing that may still be received at the shop on the document it names, and
    /// records the receipt.
    /// </summary>
    public APIResponse<UploadReceivingSessionResult> Upload(UploadReceivingSessionQuery query, SeedUser user)
    {
        lock (_lock)
        {
            var result = new UploadReceivingSessionResult();
            foreach (var received in query.ReceivedCasings)
            {
                var (document, casing, error) = Check(new ReceivingCasingQuery { CasingId = received.CasingId, RetreadShopId = query.RetreadShopId });
                if (error != ErrorCodes.Success || document.Id != received.DocumentId || document.DocumentType != received.DocumentType)
                {
                    result.Failed.Add(received);
                    continue;
                }

                document.PendingCasings.Remove(casing);
                document.Casings.Add(casing);
                casing.IsReceivedByReceiver = true;
                casing.ReceivedAt = DateTime.UtcNow;
                casing.ReceiverUserId = user.User.Id;
                Count(document);
                result.Succeeded.Add(received);
            }

            Receipts.Add(new ReceivingEmailQueueMessage
            {
                RetreadShopId = query.RetreadShopId,
                UserId = user.User.Id,
                ReceivedDate = DateTime.UtcNow,
                SessionClientDate = query.CurrentLocalDateTime,
                EmailRecipients = query.EmailRecipients,
                EmailSubject = query.EmailSubject,
                EmailBody = query.EmailBody,
                TimeZone = query.TimeZone,
                LanguageCode = user.User.LanguageCode,
            });
            return new APIResponse<UploadReceivingSessionResult> { Data = result };
        }
    }

    /// <summary>
    /// The casing asked for (by id, else by barcode) and its document, and whether the shop may
    /// receive it: not found, already received, or on its way to another shop.
    /// </summary>
    private (ReceivingDocumentSummary Document, ReceivingCasingSummary Casing, int Error) Check(ReceivingCasingQuery query)
    {
        var (document, casing) = _documents
            .SelectMany(d => d.PendingCasings.Concat(d.Casings).Select(c => (d, c)))
            .FirstOrDefault(x => query.CasingId is long id ? x.c.Id == id : string.Equals(x.c.Barcode, query.Barcode, StringComparison.OrdinalIgnoreCase));
        var error = casing == null ? ErrorCodes.NotFound
            : document.Casings.Contains(casing) ? ErrorCodes.CasingAlreadyReceived
            : document.DestinationShopId != query.RetreadShopId
                ? document.DocumentType == ReceivingDocumentType.WorkOrder ? ErrorCodes.CasingWrongRetreadShop : ErrorCodes.CasingInTransferToAnotherDestination
            : ErrorCodes.Success;
        return (document, casing, error);
    }

    private static void Count(ReceivingDocumentSummary document)
    {
        document.ReceivedCasings = document.Casings.Count;
        document.TotalCasings = document.Casings.Count + document.PendingCasings.Count;
        document.PendingCasings.ForEach(x => x.IsEligibleToReceive = true);
        document.Casings.ForEach(x => x.IsEligibleToReceive = false);
    }

    /// <summary>A copy to answer with, taken under the lock.</summary>
    private static T Copy<T>(T value) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value));
}
