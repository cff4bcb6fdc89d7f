// Part of the stand-in for the company's REST API: the pending NRT reviews. The casings waiting
// for review are the seed's "PendingNRT.Casings", the reviews open at start its "PendingNRT.Headers"
// (with their details); reviews are opened per shop and account (or one of its locations), casings
// are scanned into them, removed, and the review is deleted or completed.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;

namespace RetreadApi;

/// <summary>The casings pending review and the reviews of them.</summary>
public sealed class PendingNRTStore
{
    private readonly Lock _lock = new();
    private long _nextId = 900000;

    public PendingNRTStore(string seedPath)
    {
        var seed = JsonNode.Parse(File.ReadAllText(seedPath))["PendingNRT"];
        Casings = seed?["Casings"]?.Deserialize<List<Casing>>() ?? [];
        Headers = seed?["Headers"]?.Deserialize<List<PendingNRTHeader>>() ?? [];
    }

    public List<Casing> Casings { get; }
    public List<PendingNRTHeader> Headers { get; }

    public APIResponse Casing(string barcode)
    {
        lock (_lock)
        {
            return Casings.FirstOrDefault(x => string.Equals(x.Barcode, barcode?.Trim(), StringComparison.OrdinalIgnoreCase)) is { } casing
                ? new APIResponse<PendingNRTCasingDetails> { Data = new PendingNRTCasingDetails { Casing = casing, WorkOrderNumber = casing.WorkOrderNumber ?? 0 } }
                : NotFound();
        }
    }

    /// <summary>The shop's reviews that are neither completed nor deleted.</summary>
    public APIResponse Open(long retreadShopId)
    {
        lock (_lock)
        {
            return new APIResponse<List<PendingNRTHeader>> { Data = [.. Headers.Where(x => x.RetreadShopId == retreadShopId && IsOpen(x))] };
        }
    }

    public APIResponse Header(long id)
    {
        lock (_lock)
        {
            return Headers.FirstOrDefault(x => x.Id == id && !x.Deleted) is { } header ? new APIResponse<PendingNRTHeader> { Data = header } : NotFound();
        }
    }

    /// <summary>One open review per account scope: an account-wide one blocks all, a location's one its location.</summary>
    public APIResponse Create(SeedUser user, PendingNRTHeaderCreateRequest request)
    {
        lock (_lock)
        {
            var open = Headers.Where(x => IsOpen(x) && x.RetreadShopId == request.RetreadShopId && x.AccountId == request.AccountId).ToList();
            if (open.Any(x => x.AccountLocationId == null || request.AccountLocationId == null))
                return new APIResponse { ErrorCode = ErrorCodes.PendingNRTReviewExistsForAccount, ErrorMessage = "PendingReviewAlreadyInProgressFor" };
            if (open.Any(x => x.AccountLocationId == request.AccountLocationId))
                return new APIResponse { ErrorCode = ErrorCodes.PendingNRTReviewExistsForLocation, ErrorMessage = "PendingReviewAlreadyInProgressFor" };

            var header = new PendingNRTHeader
            {
                Id = ++_nextId,
                RetreadShopId = request.RetreadShopId,
                AccountId = request.AccountId,
                AccountLocationId = request.AccountLocationId,
                StartedBy = user.User.Username,
                StartedDate = DateTime.Now,
                IsActive = true,
                Details = [],
            };
            Headers.Add(header);
            return new APIResponse<PendingNRTHeader> { Data = header };
        }
    }

    /// <summary>Stores the casing in its open review: a casing already there is replaced, keeping its detail id.</summary>
    public APIResponse SaveDetail(PendingNRTDetail detail)
    {
        lock (_lock)
        {
            var header = Headers.FirstOrDefault(x => x.Id == detail.HeaderId && IsOpen(x));
            if (header == null || detail.Casing == null)
                return NotFound();

            var index = header.Details.FindIndex(x => x.Id == detail.Id || x.Casing.Id == detail.Casing.Id);
            detail.Id = index < 0 ? ++_nextId : header.Details[index].Id;
            detail.UpdatedAt = DateTime.UtcNow;
            if (index < 0)
                header.Details.Add(detail);
            else
                header.Details[index] = detail;
            return new APIResponse();
        }
    }

    public APIResponse DeleteHeader(long id)
    {
        lock (_lock)
        {
            if (Headers.FirstOrDefault(x => x.Id == id && IsOpen(x)) is not { } header)
                return NotFound();

            header.Deleted = true;
            return new APIResponse();
        }
    }

    public APIResponse DeleteDetail(long id)
    {
        lock (_lock)
        {
            return Headers.Where(IsOpen).FirstOrDefault(x => x.Details.RemoveAll(d => d.Id == id) > 0) != null ? new APIResponse() : NotFound();
        }
    }

    /// <summary>Records who completed the review and when; a review without scanned casings cannot be completed.</summary>
    public APIResponse Complete(SeedUser user, long id, PendingNRTCompleteReviewQuery query)
    {
        lock (_lock)
        {
            if (Headers.FirstOrDefault(x => x.Id == id && x.Id == query.HeaderId && IsOpen(x)) is not { } header || !header.Details.Any(x => x.IsScanned))
                return NotFound();

            header.CompletedBy = user.User.Username;
            header.CompletedDate = DateTime.Now;
            header.UpdatedAt = DateTime.UtcNow;
            return new APIResponse();
        }
    }

    private static bool IsOpen(PendingNRTHeader header) => !header.Deleted && header.CompletedDate == null;

    private static APIResponse NotFound() => new() { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "NotFound" };

    /// <summary>Maps the pending NRT routes (listed at the top of Program.cs).</summary>
    public static void Map(WebApplication app)
    {
        var store = new PendingNRTStore(Path.Combine(AppContext.BaseDirectory, app.Configuration.GetValue("Seed", "seed.json")!));
        app.MapGet("api/pendingnrt/casings", (string barcode, HttpContext http) => RetreadApiServer.WithUser(http, _ => store.Casing(barcode)));
        app.MapGet("api/pendingnrt/headers", (long retreadShopId, HttpContext http) => RetreadApiServer.WithUser(http, _ => store.Open(retreadShopId)));
        app.MapGet("api/pendingnrt/headers/{id}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => store.Header(id)));
        app.MapPost("api/pendingnrt/headers", (PendingNRTHeaderCreateRequest x, HttpContext http) => RetreadApiServer.WithUser(http, user => store.Create(user, x)));
        app.MapPost("api/pendingnrt/details", (PendingNRTDetail x, HttpContext http) => RetreadApiServer.WithUser(http, _ => store.SaveDetail(x)));
        app.MapDelete("api/pendingnrt/headers/{id}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => store.DeleteHeader(id)));
        app.MapDelete("api/pendingnrt/details/{id}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => store.DeleteDetail(id)));
        app.MapPost("api/pendingnrt/headers/{id}/complete", (long id, PendingNRTCompleteReviewQuery x, HttpContext http) => RetreadApiServer.WithUser(http, user => store.Complete(user, id, x)));
    }
}
