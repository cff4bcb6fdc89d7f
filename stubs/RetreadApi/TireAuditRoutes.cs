// Part of the stand-in for the company's REST API: the casing and finished-goods (tire) audits, kept
// in memory beside the raw-material ones (InventoryAuditRoutes.cs). The seed's "TireAudit" key holds
// the shops' stock of casings and finished goods ("Stock") and the external scan files
// ("ImportFiles"). A new tire audit lists the stock at its shop (of its account, for a customer
// audit) as not scanned; a scan marks a listed tire scanned, or adds one found elsewhere.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Api.Models.Responses;

namespace RetreadApi;

public static class TireAuditRoutes
{
    private const string Api = "api/inventorysnapshots";

    public static void MapTireAuditRoutes(this WebApplication app, InventoryAudits audits)
    {
        foreach (var kind in new[] { "casings", "finishedgoods" })
        {
            app.MapGet($"{Api}/{{id}}/{kind}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.TireDetails(id)));
            app.MapPost($"{Api}/{{id}}/{kind}/scan", (long id, long retreadShopId, string? barcode, long? casingId, HttpContext http)
                => RetreadApiServer.WithUser(http, user => audits.Scan(id, user, retreadShopId, barcode, casingId)));
            app.MapDelete($"{Api}/{{id}}/{kind}/{{detailId}}", (long id, long detailId, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Unscan(id, detailId)));
        }

        app.MapGet($"{Api}/{{id}}/tire/summary", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.TireSummary(id)));
        app.MapPost($"{Api}/{{id}}/tire/summarydetails", (long id, TireInventorySummaryDetailRequestQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.TireSummaryDetails(id, x)));
        app.MapGet($"{Api}/{{id}}/finishedgoods/importfiles", (long id, long retreadShopId, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.ImportFiles(id, retreadShopId)));
        app.MapPost($"{Api}/{{id}}/finishedgoods/importfiles", (long id, FinishedGoodsImportFileAssignmentRequest x, HttpContext http) => RetreadApiServer.WithUser(http, user => audits.AssignImportFiles(id, user, x)));
    }
}

public sealed partial class InventoryAudits
{
    private TireSeed _tires = new();

    private List<TireInventorySnapshotDetail> Details(long snapshotId) => _tires.Details.Where(d => d.SnapshotId == snapshotId).ToList();

    public APIResponse TireDetails(long id) => WithOpen(id, _ => new APIResponse<List<TireInventorySnapshotDetail>> { Data = Details(id) });

    /// <summary>
    /// Scans a tire, by barcode or by casing id. A listed tire is marked scanned (once). A tire
    /// not listed is added if it is of the audit's kind (and account): a casing audit takes
    /// casings, a finished-goods audit finished goods. A barcode that more than one tire carries
    /// answers InventoryAuditDuplicateCasingBarcode with those tires, to be scanned by casing id.
    /// </summary>
    public APIResponse Scan(long id, SeedUser user, long retreadShopId, string? barcode, long? casingId) => WithOpen(id, snapshot =>
    {
        bool Matches(TireInventorySnapshotDetail x) => casingId != null ? x.CasingId == casingId : string.Equals(x.Barcode, barcode, StringComparison.OrdinalIgnoreCase);
        var listed = Details(id).Where(Matches).ToList();
        var found = listed.Count > 0 ? listed : _tires.Stock.Where(Matches).Select(x => Listing(snapshot, x, true)).ToList();
        if (found.Count == 0)
        {
            return new APIResponse { ErrorCode = ErrorCodes.NotFound };
        }

        if (found.Count > 1)
        {
            return new APIResponse<TireInventorySnapshotDetailQueryResult>
            {
                ErrorCode = ErrorCodes.InventoryAuditDuplicateCasingBarcode,
                Data = new TireInventorySnapshotDetailQueryResult { DuplicateBarcodeList = found },
            };
        }

        var detail = found[0];
        var stock = _tires.Stock.First(x => x.CasingId == detail.CasingId);
        if (detail.IsScanned)
        {
            return new APIResponse { ErrorCode = ErrorCodes.CasingAlreadyScanned };
        }

        if (stock.FinishedGood != IsFinishedGoods(snapshot))
        {
            return new APIResponse { ErrorCode = ErrorCodes.InventoryAuditIncorrectItemCode };
        }

        if (snapshot.AccountId != null && stock.AccountId != snapshot.AccountId)
        {
            return new APIResponse { ErrorCode = ErrorCodes.InventoryAuditIncorrectAccount };
        }

        if (listed.Count == 0)
        {
            detail.Id = _tires.Details.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            _tires.Details.Add(detail);
        }

        detail.IsScanned = true;
        detail.ScannedBy = user.User.Username;
        detail.ScannedAt = DateTime.UtcNow;
        detail.ScannedLocationId = (int)retreadShopId;
        detail.UpdatedAt = snapshot.UpdatedAt = DateTime.UtcNow;
        return new APIResponse<TireInventorySnapshotDetailQueryResult> { Data = new TireInventorySnapshotDetailQueryResult { TireInventorySnapshotDetail = detail } };
    });

    /// <summary>Takes a scan back: a tire added by its scan leaves the audit, a listed one is not scanned again.</summary>
    public APIResponse Unscan(long id, long detailId) => WithOpen(id, snapshot =>
    {
        var detail = Details(id).FirstOrDefault(x => x.Id == detailId);
        if (detail == null)
        {
            return new APIResponse { ErrorCode = ErrorCodes.NotFound };
        }

        if (detail.IsAddedAfterSnapshot)
        {
            _tires.Details.Remove(detail);
        }

        detail.IsScanned = false;
        detail.ScannedBy = null;
        detail.ScannedAt = default;
        detail.UpdatedAt = snapshot.UpdatedAt = DateTime.UtcNow;
        return new APIResponse();
    });

    /// <summary>The audit's tires by item code, size, pattern, retread pattern and grade: those scanned against those listed at the start.</summary>
    public APIResponse TireSummary(long id) => WithOpen(id, snapshot =>
    {
        snapshot.SnapshotStatus = InventorySnapshotStatus.UnderReview;
        return new APIResponse<List<TireInventorySummary>>
        {
            Data = Details(id).GroupBy(x => (x.ItemCodeId, x.TireSizeId, x.TirePatternId, x.RetreadPatternId, x.Grade, x.FinishedGoodItemTwoOrThreePartCode)).Select(g => new TireInventorySummary
            {
                ItemCodeId = g.Key.ItemCodeId,
                TireSizeId = g.Key.TireSizeId,
                TirePatternId = g.Key.TirePatternId,
                RetreadPatternId = g.Key.RetreadPatternId,
                Grade = g.Key.Grade,
                FinishedGoodItemTwoOrThreePartCode = g.Key.FinishedGoodItemTwoOrThreePartCode,
                OnHandQuantity = g.Count(x => !x.IsAddedAfterSnapshot),
                ScannedQuantity = g.Count(x => x.IsScanned),
                QuantityVariance = g.Count(x => x.IsScanned) - g.Count(x => !x.IsAddedAfterSnapshot),
                UpdatedAt = g.Max(x => x.UpdatedAt),
            }).ToList(),
        };
    });

    /// <summary>The tires of one summary row, with their collection or production dates.</summary>
    public APIResponse TireSummaryDetails(long id, TireInventorySummaryDetailRequestQuery q) => WithOpen(id, _ => new APIResponse<List<TireInventorySummaryDetail>>
    {
        Data = Details(id).Where(x => x.ItemCodeId == q.ItemCodeId && x.TireSizeId == q.TireSizeId && x.TirePatternId == q.TirePatternId
                && x.RetreadPatternId == q.RetreadPatternId && x.Grade == q.Grade && x.FinishedGoodItemTwoOrThreePartCode == q.FinishedGoodItemTwoOrThreePartCode)
            .Select(x =>
            {
                var stock = _tires.Stock.First(s => s.CasingId == x.CasingId);
                return new TireInventorySummaryDetail
                {
                    Id = x.Id, Barcode = x.Barcode, WorkOrderNumber = x.WorkOrderNumber, LineNumber = x.LineNumber, AccountId = x.AccountId, AccountLocationId = x.AccountLocationId,
                    IsScanned = x.IsScanned, ScannedBy = x.ScannedBy, ScannedAt = x.IsScanned ? x.ScannedAt : null, ProductionDate = stock.ProductionDate, CollectionDate = stock.CollectionDate,
                };
            }).ToList(),
    });

    /// <summary>The shop's scan files not yet taken into an audit, and those this audit took.</summary>
    public APIResponse ImportFiles(long id, long retreadShopId) => WithOpen(id, _ => new APIResponse<List<FinishedGoodsImportFile>>
    {
        Data = _tires.ImportFiles.Where(x => x.RetreadShopId == retreadShopId && x.IsActive && (x.InventorySnapshotId ?? id) == id).ToList<FinishedGoodsImportFile>(),
    });

    /// <summary>Takes the chosen files into the audit: each of their barcodes is scanned.</summary>
    public APIResponse AssignImportFiles(long id, SeedUser user, FinishedGoodsImportFileAssignmentRequest request)
    {
        var files = _tires.ImportFiles.Where(x => request.ImportFileIds.Contains(x.Id) && x.RetreadShopId == request.RetreadShopId && x.InventorySnapshotId == null).ToList();
        if (files.Count != request.ImportFileIds.Count)
        {
            return new APIResponse { ErrorCode = ErrorCodes.NotFound };
        }

        foreach (var file in files)
        {
            file.InventorySnapshotId = id;
            file.Barcodes.ForEach(x => Scan(id, user, request.RetreadShopId, x, null));
        }

        return WithOpen(id, x =>
        {
            x.LastDownloadDateTicks = (request.UpdatedAfter ?? DateTimeOffset.UtcNow).UtcTicks;
            return new APIResponse();
        });
    }

    private void LoadTires(string seedPath)
    {
        _tires = JsonNode.Parse(File.ReadAllText(seedPath))["TireAudit"]?.Deserialize<TireSeed>(new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) ?? new TireSeed();
        _data.Snapshots.ForEach(TakeStock);
    }

    private static bool IsFinishedGoods(InventorySnapshot x) => x.SnapshotType is InventorySnapshotType.FinishedGoodsInventory or InventorySnapshotType.CustomerFinishedGoodsInventory;

    /// <summary>A new tire audit lists the stock of its kind at its shop (and account).</summary>
    private void TakeStock(InventorySnapshot snapshot)
    {
        if (snapshot.SnapshotType != InventorySnapshotType.PCTInventory)
        {
            foreach (var stock in _tires.Stock.Where(x => x.RetreadShopId == snapshot.RetreadShopId && x.FinishedGood == IsFinishedGoods(snapshot) && (snapshot.AccountId ?? x.AccountId) == x.AccountId))
            {
                var detail = Listing(snapshot, stock, false);
                detail.Id = _tires.Details.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                _tires.Details.Add(detail);
            }
        }
    }

    /// <summary>Completing a casing audit archives the listed casings that were not found: they leave the stock.</summary>
    private void ArchiveNotScanned(InventorySnapshot snapshot)
    {
        var missing = Details(snapshot.Id).Where(x => !x.IsScanned).Select(x => x.CasingId).ToHashSet();
        _tires.Stock.RemoveAll(x => !x.FinishedGood && missing.Contains(x.CasingId));
    }

    private static TireInventorySnapshotDetail Listing(InventorySnapshot snapshot, TireInventorySnapshotDetail stock, bool addedAfterSnapshot)
    {
        var detail = JsonSerializer.Deserialize<TireInventorySnapshotDetail>(JsonSerializer.Serialize(stock))!;
        detail.SnapshotId = snapshot.Id;
        detail.IsAddedAfterSnapshot = addedAfterSnapshot;
        detail.CreatedBy = detail.UpdatedBy = snapshot.CreatedByName;
        detail.CreatedAt = detail.UpdatedAt = DateTime.UtcNow;
        return detail;
    }

    /// <summary>A tire in stock: its snapshot detail's fields, where it is and what it is.</summary>
    private sealed class StockTire : TireInventorySnapshotDetail
    {
        public long RetreadShopId { get; set; }
        public bool FinishedGood { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ProductionDate { get; set; }
    }

    private sealed class ImportFile : FinishedGoodsImportFile
    {
        public List<string> Barcodes { get; set; } = [];
    }

    private sealed class TireSeed
    {
        public List<StockTire> Stock { get; set; } = [];
        public List<ImportFile> ImportFiles { get; set; } = [];
        public List<TireInventorySnapshotDetail> Details { get; set; } = [];
    }
}
