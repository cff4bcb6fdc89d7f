// Part of the stand-in for the company's REST API: the delivery routes. The notes on the trucks
// are the server's delivery notes in delivery (those the load-truck routes stored, and the seed's
// "Delivery" "Notes"); a driver downloads those assigned to him, and uploads them delivered, with
// the casings handed over, the driver's and customer's sign-offs and the e-mail reports.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;

namespace RetreadApi;

/// <summary>The deliveries of the server's notes: what is on each driver's truck and what was handed over.</summary>
public sealed class DeliveryStore
{
    private readonly Lock _lock = new();
    private readonly LoadTruckStore _notes;

    public DeliveryStore(LoadTruckStore notes, string seedPath)
    {
        _notes = notes;
        _notes.Notes.AddRange(JsonNode.Parse(File.ReadAllText(seedPath))["Delivery"]?["Notes"]?.Deserialize<List<DeliveryNote>>() ?? []);
    }

    public List<DriverCustomerSignOff> SignOffs { get; } = [];

    public List<DeliveryNoteEmailReportHistory> Emails { get; } = [];

    /// <summary>The delivery notes in delivery whose driver is the user, with their casings.</summary>
    public APIResponse Pending(SeedUser user)
    {
        lock (_lock)
        {
            return new APIResponse<List<DeliveryNote>> { Data = _notes.Notes.Where(x => OnTruck(x) && x.DriverId == user.User.Id).ToList() };
        }
    }

    /// <summary>
    /// Marks each note delivered, with the casings the driver handed over (those scanned), and
    /// keeps its sign-offs and e-mail reports. A note that is not in delivery fails, and so does
    /// one without both signatures.
    /// </summary>
    public APIResponse Upload(SeedUser user, UploadPendingDeliveriesQuery query)
    {
        var result = new UploadPendingDeliveryResult { Successful = [], Failed = [] };
        lock (_lock)
        {
            foreach (var sent in query.PendingDeliveryNotes ?? [])
            {
                var note = _notes.Notes.FirstOrDefault(x => x.Id == sent.Id && OnTruck(x));
                var signOff = (query.SignOffs ?? []).FirstOrDefault(x => x.DeliveryNoteId == sent.Id);
                if (note == null)
                {
                    result.Failed.Add(new PendingDeliveryError { DeliveryNoteId = sent.Id, ErrorCode = ErrorCodes.NotFound, ErrorMessage = "BarCodeNotFound" });
                    continue;
                }

                if (signOff?.DriverSignature == null || signOff.CustomerSignature == null || string.IsNullOrWhiteSpace(signOff.DriverName) || string.IsNullOrWhiteSpace(signOff.CustomerName))
                {
                    result.Failed.Add(new PendingDeliveryError { DeliveryNoteId = sent.Id, ErrorCode = ErrorCodes.DeliveryNoteUploadProcessSignaturesFailed, ErrorMessage = "SignatureRequired" });
                    continue;
                }

                foreach (var casing in note.Casings ?? [])
                {
                    var handed = (query.PendingDeliveryNoteCasings ?? []).FirstOrDefault(x => x.Id == casing.Id && x.Scanned);
                    casing.Scanned = handed != null;
                    casing.DeliveryAt = handed == null ? null : handed.DeliveryAt ?? DateTime.UtcNow;
                    casing.DeliveryBy = handed != null ? user.User.Username : null;
                }

                note.Status = DeliveryNoteStatus.Delivered;
                note.DeliveryDate = DateTime.UtcNow;
                SignOffs.Add(signOff);
                Emails.AddRange((query.Emails ?? []).Where(x => x.DeliveryNoteId == note.Id));
                result.Successful.Add(note.Id);
            }
        }

        return new APIResponse<UploadPendingDeliveryResult> { Data = result };
    }

    private static bool OnTruck(DeliveryNote note)
        => note.Status == DeliveryNoteStatus.InDelivery && note.DeliveryNoteType == DeliveryNoteType.DeliveryNote && !note.Deleted;
}

/// <summary>Maps the delivery routes (listed at the top of Program.cs).</summary>
public static class DeliveryRoutes
{
    public static void Map(WebApplication app)
    {
        var delivery = app.Services.GetRequiredService<DeliveryStore>();
        app.MapGet("api/delivery/pending", (HttpContext http) => RetreadApiServer.WithUser(http, delivery.Pending));
        app.MapPost("api/delivery/upload", (UploadPendingDeliveriesQuery x, HttpContext http) => RetreadApiServer.WithUser(http, user => delivery.Upload(user, x)));
    }
}
