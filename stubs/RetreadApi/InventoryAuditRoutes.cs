// Part of the stand-in for the company's REST API: the shops' inventory audits (snapshots) and
// their raw-material (PCT) counts, kept in memory. The seed's "InventoryAudit" key holds the audits
// open at start. A new raw-material audit lists the shop's favourite treads and cushion gums (the
// sets favoritepcts and favoritecushiongums) with their stock, which the counts are set against.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;

namespace RetreadApi;

public static class InventoryAuditRoutes
{
    private const string Api = "api/inventorysnapshots";

    public static void MapInventoryAuditRoutes(this WebApplication app, ApiStore store)
    {
        var audits = new InventoryAudits(store, Path.Combine(AppContext.BaseDirectory, app.Configuration.GetValue("Seed", "seed.json")));
        app.MapGet(Api, (long retreadShopId, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Open(retreadShopId)));
        app.MapGet($"{Api}/{{id}}", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Get(id)));
        app.MapPost(Api, (CreateInventorySnapshotRequest x, HttpContext http) => RetreadApiServer.WithUser(http, user => audits.Create(user, x)));
        app.MapDelete($"{Api}/{{id}}", (long id, InventorySnapshotType snapshotType, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Delete(id, snapshotType)));
        app.MapPost($"{Api}/{{id}}/complete", (long id, CompleteSnapshotQuery x, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Complete(id)));
        app.MapGet($"{Api}/{{id}}/pct/snapshotdetails", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Items(id)));
        app.MapPost($"{Api}/{{id}}/pct/snapshotdetails", (long id, PCTInventorySnapshotDetail x, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.AddItem(id, x)));
        app.MapGet($"{Api}/{{id}}/pct/details", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Counts(id)));
        app.MapPost($"{Api}/{{id}}/pct/details", (long id, List<PCTInventoryDetail> x, HttpContext http) => RetreadApiServer.WithUser(http, user => audits.SaveCounts(id, user, x)));
        app.MapGet($"{Api}/{{id}}/pct/summary", (long id, HttpContext http) => RetreadApiServer.WithUser(http, _ => audits.Summary(id)));
        app.MapTireAuditRoutes(audits);
    }
}

/// <summary>The audits, their listed items (snapshot details) and their counts.</summary>
public sealed partial class InventoryAudits
{
    private readonly ApiStore _store;
    private readonly Lock _lock = new();
    private readonly Seed _data;

    public InventoryAudits(ApiStore store, string seedPath)
    {
        _store = store;
        _data = JsonNode.Parse(File.ReadAllText(seedPath))["InventoryAudit"]?.Deserialize<Seed>(new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) ?? new Seed();
        LoadTires(seedPath);
    }

    /// <summary>The shop's audits that are open or under review, newest last.</summary>
    public APIResponse Open(long shopId)
    {
        lock (_lock)
        {
            return new APIResponse<List<InventorySnapshot>>
            {
                Data = _data.Snapshots.Where(x => x.RetreadShopId == shopId && IsOpen(x)).Select(WithTotals).ToList(),
            };
        }
    }

    public APIResponse Get(long id) => WithOpen(id, x => new APIResponse<InventorySnapshot> { Data = WithTotals(x) });

    /// <summary>
    /// One open audit of a type per shop (and account); a raw-material audit lists the shop's
    /// favourite treads and cushion gums with their stock and average roll or box weight.
    /// </summary>
    public APIResponse Create(SeedUser user, CreateInventorySnapshotRequest request)
    {
        if (!user.User.RetreadShopIds.Contains(request.RetreadShopId))
        {
            return ApiStore.Refused(ApiStore.AccessDenied);
        }

        lock (_lock)
        {
            if (_data.Snapshots.Any(x => IsOpen(x) && x.RetreadShopId == request.RetreadShopId && x.SnapshotType == request.SnapshotType && x.AccountId == request.AccountId))
            {
                return new APIResponse { ErrorCode = ErrorCodes.InventoryAuditConflictsExist };
            }

            var snapshot = new InventorySnapshot
            {
                Id = NextId(_data.Snapshots),
                RetreadShopId = request.RetreadShopId,
                SnapshotType = request.SnapshotType,
                SnapshotStatus = InventorySnapshotStatus.Open,
                AccountId = request.AccountId,
                ReferenceNumber = _data.Snapshots.Select(x => x.ReferenceNumber ?? 0).DefaultIfEmpty(1000).Max() + 1,
                CreatedByName = $"{user.User.FirstName} {user.User.LastName}",
                IsActive = true,
                UpdatedAt = DateTime.UtcNow,
            };
            _data.Snapshots.Add(snapshot);
            if (request.SnapshotType == InventorySnapshotType.PCTInventory)
            {
                foreach (var favorite in Favorites("favoritepcts", request.RetreadShopId))
                {
                    AddItem(snapshot, new PCTInventorySnapshotDetail { PCTBrandPatternWidthId = Value<long>(favorite, "PCTBrandPatternWidthId"), RetreadShopFavoritePCTMappingId = Value<long>(favorite, "Id") },
                        Value<decimal>(favorite, "Stock"), Value<decimal>(favorite, "AverageRollWeight"));
                }

                foreach (var favorite in Favorites("favoritecushiongums", request.RetreadShopId))
                {
                    AddItem(snapshot, new PCTInventorySnapshotDetail { CushionGumId = Value<long>(favorite, "CushionGumId"), RetreadShopFavoriteCushionGumMappingId = Value<long>(favorite, "Id") },
                        Value<decimal>(favorite, "Stock"), Value<decimal>(favorite, "AverageBoxWeight"));
                }
            }

            TakeStock(snapshot);
            return new APIResponse<InventorySnapshot> { Data = snapshot };
        }
    }

    public APIResponse Delete(long id, InventorySnapshotType snapshotType) => WithOpen(id, x =>
    {
        if (x.SnapshotType != snapshotType)
        {
            return new APIResponse { ErrorCode = ErrorCodes.InvalidQuery };
        }

        x.SnapshotStatus = InventorySnapshotStatus.Deleted;
        x.Deleted = true;
        x.UpdatedAt = DateTime.UtcNow;
        return new APIResponse();
    });

    public APIResponse Complete(long id) => WithOpen(id, x =>
    {
        x.SnapshotStatus = InventorySnapshotStatus.Complete;
        ArchiveNotScanned(x);
        x.IsActive = false;
        x.UpdatedAt = DateTime.UtcNow;
        return new APIResponse();
    });

    public APIResponse Items(long id) => WithOpen(id, x => new APIResponse<List<PCTInventorySnapshotDetail>> { Data = _data.PCTSnapshotDetails.Where(d => d.SnapshotId == id).ToList() });

    /// <summary>Lists an item the audit did not list, with no stock; an item listed already is answered as it is.</summary>
    public APIResponse AddItem(long id, PCTInventorySnapshotDetail item)
        => WithOpen(id, x => new APIResponse<PCTInventorySnapshotDetail> { Data = ItemOf(x, item.PCTBrandPatternWidthId, item.CushionGumId) });

    public APIResponse Counts(long id) => WithOpen(id, x => new APIResponse<List<PCTInventoryDetail>> { Data = _data.PCTDetails.Where(d => d.SnapshotId == id).ToList() });

    /// <summary>
    /// Stores the counts, in their order: a new one (no id of the server's) gets the next id, and
    /// one the server holds is changed. The item of a count is listed if it was not.
    /// </summary>
    public APIResponse SaveCounts(long id, SeedUser user, List<PCTInventoryDetail> counts) => WithOpen(id, x =>
    {
        var saved = new List<PCTInventoryDetail>();
        foreach (var count in counts)
        {
            var stored = _data.PCTDetails.FirstOrDefault(d => d.Id == count.Id && d.SnapshotId == id);
            if (stored == null)
            {
                stored = count;
                stored.Id = NextId(_data.PCTDetails);
                stored.SnapshotId = id;
                stored.CreatedBy ??= user.User.Username;
                _data.PCTDetails.Add(stored);
            }

            stored.Quantity = count.Quantity;
            stored.Weight = count.Weight;
            stored.UpdatedBy = user.User.Username;
            stored.UpdatedAt = DateTime.UtcNow;
            stored.IsActive = true;
            ItemOf(x, stored.PCTBrandPatternWidthId, stored.CushionGumId);
            saved.Add(stored);
        }

        x.UpdatedAt = DateTime.UtcNow;
        return new APIResponse<List<PCTInventoryDetail>> { Data = saved };
    });

    /// <summary>
    /// Each listed item with its counts added up and set against the stock: the quantity against
    /// the stock level, the weight against the stock times the average weight. A variance is null
    /// where the stock is not known.
    /// </summary>
    public APIResponse Summary(long id) => WithOpen(id, x =>
    {
        x.SnapshotStatus = InventorySnapshotStatus.UnderReview;
        return new APIResponse<List<PCTInventorySummary>>
        {
            Data = _data.PCTSnapshotDetails.Where(d => d.SnapshotId == id).Select(d =>
            {
                var counts = _data.PCTDetails.Where(c => c.SnapshotId == id && c.PCTBrandPatternWidthId == d.PCTBrandPatternWidthId && c.CushionGumId == d.CushionGumId).ToList();
                var expectedWeight = d.ComputerStockLevel * d.ComputerAverageWeight;
                var summary = JsonSerializer.Deserialize<PCTInventorySummary>(JsonSerializer.Serialize(d));
                summary.OnHandQuantity = d.ComputerStockLevel;
                summary.ScannedQuantity = counts.Sum(c => c.Quantity);
                summary.ScannedWeight = counts.Sum(c => c.Weight);
                summary.QuantityVariance = summary.ScannedQuantity - d.ComputerStockLevel;
                summary.WeightVariance = summary.ScannedWeight - expectedWeight;
                summary.WeightVariancePercent = expectedWeight > 0 ? Math.Round(summary.WeightVariance.Value * 100 / expectedWeight.Value, 2) : null;
                summary.UpdatedAt = counts.Select(c => c.UpdatedAt).Append(d.UpdatedAt).Max();
                return summary;
            }).ToList(),
        };
    });

    private static bool IsOpen(InventorySnapshot x)
        => !x.Deleted && x.SnapshotStatus is InventorySnapshotStatus.Open or InventorySnapshotStatus.UnderReview;

    /// <summary>A raw-material audit's totals are those of its counts.</summary>
    private InventorySnapshot WithTotals(InventorySnapshot x)
    {
        if (x.SnapshotType == InventorySnapshotType.PCTInventory)
        {
            x.ScannedDetailQuantity = _data.PCTDetails.Where(d => d.SnapshotId == x.Id).Sum(d => d.Quantity);
            x.ScannedDetailWeight = _data.PCTDetails.Where(d => d.SnapshotId == x.Id).Sum(d => d.Weight);
        }
        else
        {
            x.ScannedDetailQuantity = Details(x.Id).Count(d => d.IsScanned);
        }

        return x;
    }

    /// <summary>The answer for an open audit; NotFound for an audit that is closed, deleted or unknown.</summary>
    private APIResponse WithOpen(long id, Func<InventorySnapshot, APIResponse> answer)
    {
        lock (_lock)
        {
            var snapshot = _data.Snapshots.FirstOrDefault(x => x.Id == id && IsOpen(x));
            return snapshot == null ? new APIResponse { ErrorCode = ErrorCodes.NotFound } : answer(snapshot);
        }
    }

    private PCTInventorySnapshotDetail ItemOf(InventorySnapshot snapshot, long? pctBrandPatternWidthId, long? cushionGumId)
        => _data.PCTSnapshotDetails.FirstOrDefault(x => x.SnapshotId == snapshot.Id && x.PCTBrandPatternWidthId == pctBrandPatternWidthId && x.CushionGumId == cushionGumId)
            ?? AddItem(snapshot, new PCTInventorySnapshotDetail { PCTBrandPatternWidthId = pctBrandPatternWidthId, CushionGumId = cushionGumId }, null, null);

    private PCTInventorySnapshotDetail AddItem(InventorySnapshot snapshot, PCTInventorySnapshotDetail item, decimal? stock, decimal? averageWeight)
    {
        item.Id = NextId(_data.PCTSnapshotDetails);
        item.SnapshotId = snapshot.Id;
        item.RetreadShopId = snapshot.RetreadShopId;
        item.ComputerStockLevel = stock;
        item.ComputerAverageWeight = averageWeight;
        item.IsActive = true;
        item.UpdatedAt = DateTime.UtcNow;
        _data.PCTSnapshotDetails.Add(item);
        return item;
    }

    private IEnumerable<JsonObject> Favorites(string set, long shopId)
        => _store.Sets[set].Where(x => Value<long>(x, "RetreadShopId") == shopId && x["IsActive"]?.GetValue<bool>() == true && x["Deleted"]?.GetValue<bool>() != true).ToList();

    private static T? Value<T>(JsonObject row, string name) where T : struct => row[name]?.GetValue<T>();

    private static long NextId<T>(List<T> rows) where T : BaseApiModel => rows.Select(x => x.Id).DefaultIfEmpty().Max() + 1;

    private sealed class Seed
    {
        public List<InventorySnapshot> Snapshots { get; set; } = [];
        public List<PCTInventorySnapshotDetail> PCTSnapshotDetails { get; set; } = [];
        public List<PCTInventoryDetail> PCTDetails { get; set; } = [];
    }
}
