// Part of the stand-in for the company's REST API: the tire inquiry routes. It holds the casings
// in the plants (the seed's "TireInquiryCasings"), finds them by barcode, returns finished or
// repaired ones to inventory, and builds the inquiry report of chosen casings as a PDF, or as a
// PDF or CSV file that it "sends" by e-mail (kept in SentReports).
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;

namespace RetreadApi;

/// <summary>An inquiry report that went out by e-mail, with its attached file.</summary>
public record SentTireInquiryReport(long UserId, TireInquiryReportQuery Query, string FileName, byte[] File);

/// <summary>The casings a tire inquiry finds, and the reports sent of them.</summary>
public sealed class TireInquiryStore
{
    /// <summary>The stock status a casing goes back to from each status that allows it.</summary>
    private static readonly Dictionary<long, long> StockStatusOf = new()
    {
        [CasingStatusIds.FinalInspectionCompleted] = CasingStatusIds.FinalInspectedStock,
        [CasingStatusIds.RepairedCompleted] = CasingStatusIds.RepairedStock,
    };

    private readonly Lock _lock = new();
    private readonly ApiStore _store;

    public TireInquiryStore(ApiStore store, string seedPath)
    {
        _store = store;
        Casings = JsonNode.Parse(File.ReadAllText(seedPath))["TireInquiryCasings"]?.Deserialize<List<TireInquiryCasing>>() ?? [];
    }

    public List<TireInquiryCasing> Casings { get; }

    public List<SentTireInquiryReport> SentReports { get; } = [];

    public APIResponse Lookup(string barcode)
    {
        lock (_lock)
        {
            return Casings.FirstOrDefault(x => !x.Deleted && string.Equals(x.Barcode, barcode?.Trim(), StringComparison.OrdinalIgnoreCase)) is { } casing
                ? new APIResponse<TireInquiryCasing> { Data = casing }
                : new APIResponse { ErrorCode = ErrorCodes.NotFound, ErrorMessage = "BarCodeNotFound" };
        }
    }

    /// <summary>A casing whose final inspection or repair is completed goes to stock; others are refused.</summary>
    public APIResponse ReturnToInventory(long casingId)
    {
        lock (_lock)
        {
            var casing = Casings.FirstOrDefault(x => x.Id == casingId && !x.Deleted);
            if (casing?.StatusId is not { } status || !StockStatusOf.TryGetValue(status, out var stock))
            {
                return new APIResponse { ErrorCode = casing == null ? ErrorCodes.NotFound : ErrorCodes.CasingInvalidStatus, ErrorMessage = "MovetoStockFailed" };
            }

            casing.StatusId = stock;
            casing.UpdatedAt = DateTime.UtcNow;
            return new APIResponse<TireInquiryCasing> { Data = casing };
        }
    }

    public APIResponse Pdf(TireInquiryReportQuery query)
        => Rows(query) is { } rows ? new APIResponse<byte[]> { Data = CollectionStore.PdfOf(rows.Select(x => string.Join("  ", x))) } : NoReport();

    /// <summary>Sends the report in the asked format to the recipients (kept, as the stand-in's outbox).</summary>
    public APIResponse Email(SeedUser user, TireInquiryReportQuery query)
    {
        if (string.IsNullOrWhiteSpace(query.EmailRecipients) || Rows(query) is not { } rows)
        {
            return new APIResponse { ErrorCode = ErrorCodes.SendEmailFailure, ErrorMessage = "ErrorSendingEmail" };
        }

        var (name, file) = query.ReportFormat == ReportFormat.CSV
            ? ("TireInquiry.csv", Encoding.UTF8.GetBytes(string.Join("\n", rows.Skip(2).Select(x => string.Join(",", x.Select(Csv)))) + "\n"))
            : ("TireInquiry.pdf", CollectionStore.PdfOf(rows.Select(x => string.Join("  ", x))));
        lock (_lock)
        {
            SentReports.Add(new SentTireInquiryReport(user.User.Id, query, name, file));
        }

        return new APIResponse();
    }

    /// <summary>The report: a title, the date, a header, then one row a casing; null when a casing is unknown.</summary>
    private List<string[]> Rows(TireInquiryReportQuery query)
    {
        lock (_lock)
        {
            var casings = (query.CasingIds ?? []).Select(id => Casings.FirstOrDefault(x => x.Id == id)).ToList();
            if (casings.Count == 0 || casings.Contains(null))
            {
                return null;
            }

            return
            [
                ["Tire inquiry report"],
                [query.CurrentLocalDateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)],
                ["Barcode", "Work order", "Line", "Account location", "Size", "Brand", "Status"],
                .. casings.Select(x => new[]
                {
                    x.Barcode, $"{x.WorkOrderNumber}", $"{x.LineNumber}", Name("accountlocations", x.AccountLocationId, "LocationName"),
                    Name("tiresizebrandpatterns", x.TireSizeId, "SizeName", "SizeId"), Name("tiresizebrandpatterns", x.TireBrandId, "BrandName", "BrandId"),
                    Name("casingstatuses", x.StatusId, "Name"),
                }),
            ];
        }
    }

    private string Name(string set, long? id, string column, string idColumn = "Id")
        => _store.Sets[set].FirstOrDefault(x => x[idColumn]?.GetValue<long>() == id)?[column]?.ToString() ?? string.Empty;

    private static string Csv(string value) => value.IndexOfAny([',', '"', '\n']) < 0 ? value : $"\"{value.Replace("\"", "\"\"")}\"";

    private static APIResponse NoReport() => new() { ErrorCode = ErrorCodes.GenerateReportFailure, ErrorMessage = "NoResultsFound" };
}

/// <summary>Maps the tire inquiry routes (listed at the top of Program.cs).</summary>
public static class TireInquiryRoutes
{
    public static void Map(WebApplication app)
    {
        var store = app.Services.GetRequiredService<ApiStore>();
        var inquiry = app.Services.GetRequiredService<TireInquiryStore>();
        app.MapGet("api/tireinquiry/casings", (string barcode, HttpContext http) => With(http, store, _ => inquiry.Lookup(barcode)));
        app.MapPost("api/tireinquiry/casings/{id}/returntoinventory", (long id, HttpContext http) => With(http, store, _ => inquiry.ReturnToInventory(id)));
        app.MapPost("api/tireinquiry/report/pdf", (TireInquiryReportQuery x, HttpContext http) => With(http, store, _ => inquiry.Pdf(x)));
        app.MapPost("api/tireinquiry/report/email", (TireInquiryReportQuery x, HttpContext http) => With(http, store, user => inquiry.Email(user, x)));
    }

    private static IResult With(HttpContext http, ApiStore store, Func<SeedUser, APIResponse> answer)
        => store.UserOf(http.Request.Headers.Authorization.ToString().Replace("Bearer ", string.Empty)) is { } user
            ? Results.Ok(answer(user))
            : Results.Json(ApiStore.Refused(ApiStore.AccessDenied), statusCode: StatusCodes.Status401Unauthorized);
}
