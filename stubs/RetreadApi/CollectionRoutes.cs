// Part of the stand-in for the company's REST API: the collection routes. It holds the work
// orders (the seed's "WorkOrders": collection requests with their casings) and what uploads bring
// in, numbers work orders, builds the PDF report of a stored order, and searches and adds account
// locations in the master-data sets of ApiStore.
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;

namespace RetreadApi;

/// <summary>The collection data of the server: work orders, and what came with their uploads.</summary>
public sealed class CollectionStore
{
    private const string MessageNotFound = "NoResultsFound";
    private readonly Lock _lock = new();
    private readonly ApiStore _store;
    private int _nextNumber;

    public CollectionStore(ApiStore store, string seedPath)
    {
        _store = store;
        var seed = JsonNode.Parse(File.ReadAllText(seedPath));
        WorkOrders = seed["WorkOrders"]?.Deserialize<List<WorkOrder>>() ?? [];
        Profiles = seed["AccountProfiles"]?.Deserialize<List<AccountProfileSummary>>() ?? [];
        _nextNumber = WorkOrders.Max(x => x.WorkOrderNumber) ?? 0;
    }

    public List<WorkOrder> WorkOrders { get; }
    public List<AccountProfileSummary> Profiles { get; }

    /// <summary>Who uploaded each work order, and when.</summary>
    public Dictionary<long, (long UserId, DateTime At)> Uploads { get; } = [];

    /// <summary>The e-mail reports that went out with uploads.</summary>
    public List<CollectorEmailReportHistory> SentEmails { get; } = [];
    public List<CollectorCustomerSignOff> SignOffs { get; } = [];
    public List<CasingPhoto> Photos { get; } = [];
    public List<Claim> Claims { get; } = [];

    public int NextNumber()
    {
        lock (_lock)
        {
            return ++_nextNumber;
        }
    }

    public List<WorkOrder> Requests(long retreadShopId)
    {
        lock (_lock)
        {
            return WorkOrders.Where(x => x.Status == WorkOrderStatus.WorkOrderRequest && x.RetreadShopId == retreadShopId && !x.Deleted).ToList();
        }
    }

    public APIResponse WorkOrder(long id)
    {
        lock (_lock)
        {
            return WorkOrders.FirstOrDefault(x => x.Id == id) is { } x
                ? new APIResponse<WorkOrder> { Data = x }
                : new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = MessageNotFound };
        }
    }

    /// <summary>
    /// Stores each work order (numbered when it has no number, open from now on) with its casings;
    /// the unscanned casings of a request are collected as they are, marked missing (they leave the
    /// order) or moved to a new request, as the option says. A work order without an account fails.
    /// </summary>
    public APIResponse Upload(SeedUser user, UploadWorkOrdersQuery query)
    {
        var result = new UploadWorkOrdersResult { Successful = [], Failed = [], Outstanding = [] };
        lock (_lock)
        {
            foreach (var workOrder in query.WorkOrders ?? [])
            {
                if (workOrder.FleetAccountId == null && workOrder.DealerAccountId == null)
                {
                    result.Failed.Add(new WorkOrderError { WorkOrderId = workOrder.Id, ErrorCode = ErrorCodes.WorkOrderUploadInvalidWorkOrder, ErrorMessage = "errAccountRequired" });
                    continue;
                }

                var casings = (query.Casings ?? []).Where(x => x.WorkOrderId == workOrder.Id).ToList();
                var unscanned = casings.Where(x => !x.Scanned).ToList();
                var now = DateTime.UtcNow;
                switch (query.UnscannedCasingOption)
                {
                    case UnscannedCasingOption.MarkAsMissing:
                        unscanned.ForEach(x => x.Deleted = true);
                        break;
                    case UnscannedCasingOption.MoveToNewWorkOrder when unscanned.Count > 0:
                        var request = JsonSerializer.Deserialize<WorkOrder>(JsonSerializer.Serialize(workOrder));
                        request.Id = WorkOrders.Concat([workOrder]).Max(x => x.Id) + 1;
                        request.WorkOrderNumber = NextNumber();
                        request.Status = WorkOrderStatus.WorkOrderRequest;
                        request.Casings = unscanned;
                        unscanned.ForEach(x => x.WorkOrderId = request.Id);
                        casings = casings.Except(unscanned).ToList();
                        WorkOrders.Add(request);
                        break;
                    default:
                        unscanned.ForEach(x => x.CollectedAt ??= now);
                        break;
                }

                workOrder.WorkOrderNumber ??= NextNumber();
                workOrder.Status = WorkOrderStatus.Open;
                workOrder.CollectorUserId ??= user.User.Id;
                workOrder.UpdatedAt = now;
                workOrder.UpdatedBy = user.User.Username;
                workOrder.Casings = casings;
                casings.ForEach(x => x.WorkOrderNumber = workOrder.WorkOrderNumber);
                WorkOrders.RemoveAll(x => x.Id == workOrder.Id);
                WorkOrders.Add(workOrder);
                Uploads[workOrder.Id] = (user.User.Id, now);
                SentEmails.AddRange((query.Emails ?? []).Where(x => x.WorkOrderId == workOrder.Id));
                SignOffs.AddRange((query.SignOffs ?? []).Where(x => x.WorkOrderId == workOrder.Id));
                Photos.AddRange((query.CasingPhotos ?? []).Where(x => casings.Any(c => c.Id == x.CasingId)));
                Claims.AddRange((query.Claims ?? []).Where(x => casings.Any(c => c.Id == x.CasingId)));
                result.Successful.Add(workOrder.Id);
            }
        }

        return new APIResponse<UploadWorkOrdersResult> { Data = result };
    }

    /// <summary>The user's work orders uploaded on that day, with their casing counts.</summary>
    public APIResponse Uploaded(SeedUser user, DateTime date)
    {
        lock (_lock)
        {
            return new APIResponse<List<WorkOrderSummary>>
            {
                Data = WorkOrders
                    .Where(x => Uploads.TryGetValue(x.Id, out var upload) && upload.UserId == user.User.Id && upload.At.ToLocalTime().Date == date.Date)
                    .Select(x =>
                    {
                        var summary = JsonSerializer.Deserialize<WorkOrderSummary>(JsonSerializer.Serialize(x));
                        summary.CasingCount = x.Casings.Count(c => !c.Deleted);
                        summary.CollectedCasingCount = x.Casings.Count(c => !c.Deleted && c.CollectedAt != null);
                        summary.MaxCasingCollectedAt = Uploads[x.Id].At;
                        return summary;
                    })
                    .ToList(),
            };
        }
    }

    /// <summary>The report of a stored work order: its header and one line a casing.</summary>
    public APIResponse Pdf(long id)
    {
        WorkOrder workOrder;
        lock (_lock)
        {
            workOrder = WorkOrders.FirstOrDefault(x => x.Id == id);
        }

        if (workOrder == null)
        {
            return new APIResponse { ErrorCode = ErrorCodes.GenerateReportFailure, ErrorMessage = MessageNotFound };
        }

        var lines = new List<string>
        {
            $"Work order {workOrder.WorkOrderNumber}",
            $"Account: {Name("accounts", workOrder.FleetAccountId ?? workOrder.DealerAccountId, "Name")}",
            $"Location: {Name("accountlocations", workOrder.FleetAccountLocationId ?? workOrder.DealerAccountLocationId, "LocationName")}",
            $"Customer reference: {workOrder.CustomerReferenceNo}",
            $"Requested delivery: {workOrder.RequestDeliveryDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}",
            $"Casings: {workOrder.Casings.Count(x => !x.Deleted)}",
        };
        lines.AddRange(workOrder.Casings.Where(x => !x.Deleted).OrderBy(x => x.LineNumber).Select(x => $"{x.LineNumber}  {x.Barcode}  {x.VehicleNumber}"));
        return new APIResponse<byte[]> { Data = PdfOf(lines) };
    }

    /// <summary>The casings of stored work orders that hold one of the barcodes.</summary>
    public APIResponse Duplicates(CasingBarcodeDuplicateQuery query)
    {
        lock (_lock)
        {
            return new APIResponse<List<CasingBarcodeDuplicate>>
            {
                Data = WorkOrders.SelectMany(w => w.Casings.Where(c => !c.Deleted && query.Barcodes.Contains(c.Barcode)).Select(c => new CasingBarcodeDuplicate
                {
                    CasingId = c.Id,
                    Barcode = c.Barcode,
                    WorkOrderId = w.Id,
                    WorkOrderNumber = w.WorkOrderNumber ?? 0,
                    WorkOrderLine = c.LineNumber ?? 0,
                    AccountName = Name("accounts", c.AccountId ?? w.FleetAccountId, "Name"),
                    AccountLocationName = Name("accountlocations", c.AccountLocationId ?? w.FleetAccountLocationId, "LocationName"),
                    AccountNumber = Name("accountlocations", c.AccountLocationId ?? w.FleetAccountLocationId, "SAPNumber"),
                    RetreadShopName = Name("retreadshops", w.RetreadShopId, "UniqueName"),
                })).ToList(),
            };
        }
    }

    /// <summary>
    /// The account locations that meet the filters (a cash account as itself), at most 100. Each
    /// text filter given must be found in one of the fields it names; a fleet location is one
    /// marked so, or else one of an account marked so.
    /// </summary>
    public APIResponse SearchAccounts(AdvancedAccountSearchParameters p)
    {
        var accounts = _store.Sets["accounts"].Select(x => x.Deserialize<Account>()).Where(x => x.IsActive && !x.Deleted).ToList();
        var locations = _store.Sets["accountlocations"].Select(x => x.Deserialize<AccountLocation>()).Where(x => x.IsActive && !x.Deleted).ToLookup(x => x.AccountId);
        var items = accounts.SelectMany(a => a.AccountTypeId == (byte)AccountTypeIds.CashAccount
            ? [new AccountLocationSearchItem { Account = a }]
            : locations[a.Id].Select(l => new AccountLocationSearchItem { Account = a, Location = l }));
        return new APIResponse<List<AccountLocationSearchItem>>
        {
            Data = items.Where(x =>
                {
                    var (a, l) = (x.Account, x.Location);
                    return Has(p.Name, a.Name, a.Alias, l?.LocationName, l?.Alias)
                        && Has(p.Address, l?.AddressLine1 ?? a.AddressLine1, l?.AddressLine2 ?? a.AddressLine2)
                        && Has(p.Place, l?.PlaceName ?? a.PlaceName, l?.PostalCode ?? a.PostalCode)
                        && Has(p.Region, l?.RegionName ?? a.RegionName, l?.RegionNameShort ?? a.RegionNameShort)
                        && (!p.IsLocalOnly || a.AccountTypeId == (byte)AccountTypeIds.Local)
                        && (!p.IsNationalOnly || a.AccountTypeId == (byte)AccountTypeIds.National)
                        && (p.IsCashAccountsOnly ? a.AccountTypeId == (byte)AccountTypeIds.CashAccount : a.AccountTypeId != (byte)AccountTypeIds.CashAccount)
                        && (p.FleetDealerFilter == FleetDealerFilter.Both || (l?.IsFleet ?? a.IsFleet ?? false) == (p.FleetDealerFilter == FleetDealerFilter.Fleet));
                })
                .Take(100)
                .ToList(),
        };
    }

    /// <summary>Adds a location (a cash account's customer) to its account; its name must be new there.</summary>
    public APIResponse AddLocation(AccountLocation location)
    {
        var rows = _store.Sets["accountlocations"];
        lock (_lock)
        {
            if (string.IsNullOrWhiteSpace(location.LocationName) || rows.Any(x => x["AccountId"].GetValue<long>() == location.AccountId
                && string.Equals(x["LocationName"]?.GetValue<string>(), location.LocationName.Trim(), StringComparison.CurrentCultureIgnoreCase)))
            {
                return new APIResponse { ErrorCode = ErrorCodes.ValidationFailure, ErrorMessage = "CustomerNameAlreadyExists" };
            }

            location.Id = rows.Max(x => x["Id"].GetValue<long>()) + 1;
            location.LocationName = location.LocationName.Trim();
            location.Alias ??= location.LocationName;
            location.IsActive = true;
            location.UpdatedAt = DateTime.UtcNow;
            rows.Add(JsonSerializer.SerializeToNode(location).AsObject());
        }

        return new APIResponse<AccountLocation> { Data = location };
    }

    /// <summary>The profile of the account location, or else of its account.</summary>
    public APIResponse Profile(long accountId, long? accountLocationId)
        => (Profiles.FirstOrDefault(x => x.AccountId == accountId && x.AccountLocationId == accountLocationId)
            ?? Profiles.FirstOrDefault(x => x.AccountId == accountId && x.AccountLocationId == null)) is { } profile
            ? new APIResponse<AccountProfileSummary> { Data = profile }
            : new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = MessageNotFound };

    private static bool Has(string text, params string[] fields)
        => string.IsNullOrWhiteSpace(text) || fields.Any(x => x?.Contains(text.Trim(), StringComparison.CurrentCultureIgnoreCase) == true);

    private string Name(string set, long? id, string column)
        => _store.Sets[set].FirstOrDefault(x => x["Id"].GetValue<long>() == id)?[column]?.ToString();

    /// <summary>A one-page PDF (PDF 1.4, Helvetica) showing the lines from the top down.</summary>
    internal static byte[] PdfOf(IEnumerable<string> lines)
    {
        var text = new StringBuilder("BT /F1 11 Tf 50 800 Td 14 TL\n");
        foreach (var line in lines)
        {
            text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
        }

        text.Append("ET");
        var objects = new[]
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 5 0 R >> >> /Contents 4 0 R >>",
            $"<< /Length {Encoding.Latin1.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
        };
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Length; i++)
        {
            offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }

        var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        offsets.ForEach(x => pdf.Append($"{x:D10} 00000 n \n"));
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.Latin1.GetBytes(pdf.ToString());
    }
}

/// <summary>Maps the collection routes (listed at the top of Program.cs).</summary>
public static class CollectionRoutes
{
    public static void Map(WebApplication app)
    {
        var store = app.Services.GetRequiredService<ApiStore>();
        var collection = app.Services.GetRequiredService<CollectionStore>();
        app.MapGet("api/workorders/requests/{shopId}", (long shopId, HttpContext http) => With(http, store, _ => new APIResponse<List<WorkOrder>> { Data = collection.Requests(shopId) }));
        app.MapGet("api/workorders/number/{billingShopId}", (long billingShopId, HttpContext http) => With(http, store, _ => new APIResponse<int> { Data = collection.NextNumber() }));
        app.MapGet("api/workorders/uploaded", (DateTime date, HttpContext http) => With(http, store, user => collection.Uploaded(user, date)));
        app.MapGet("api/workorders/{id}", (long id, HttpContext http) => With(http, store, _ => collection.WorkOrder(id)));
        app.MapGet("api/workorders/{id}/pdf", (long id, HttpContext http) => With(http, store, _ => collection.Pdf(id)));
        app.MapPost("api/workorders/upload", (UploadWorkOrdersQuery x, HttpContext http) => With(http, store, user => collection.Upload(user, x)));
        app.MapPost("api/casings/duplicates", (CasingBarcodeDuplicateQuery x, HttpContext http) => With(http, store, _ => collection.Duplicates(x)));
        app.MapPost("api/accounts/search", (AdvancedAccountSearchParameters x, HttpContext http) => With(http, store, _ => collection.SearchAccounts(x)));
        app.MapPost("api/accounts/locations", (AccountLocation x, HttpContext http) => With(http, store, _ => collection.AddLocation(x)));
        app.MapGet("api/accounts/{accountId}/profile", (long accountId, long? accountLocationId, HttpContext http) => With(http, store, _ => collection.Profile(accountId, accountLocationId)));
    }

    private static IResult With(HttpContext http, ApiStore store, Func<SeedUser, APIResponse> answer)
        => store.UserOf(http.Request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty)) is { } user
            ? Results.Ok(answer(user))
            : Results.Json(ApiStore.Refused(ApiStore.AccessDenied), statusCode: StatusCodes.Status401Unauthorized);
}
