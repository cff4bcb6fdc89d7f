/*
 * Tests raw-material inventory audits through IInventorySnapshotService. It covers one open audit
 * per type and shop, deletion from server and device, counts for items the audit did not list,
 * reversed counts, and the review list's filtering and sorting. SignInAsync signs in and lets a
 * test take services, here the HTTP client, before the audit service is resolved.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.InventoryAudit;

[Collection("AppData")]
public class RawMaterialAuditRulesTests
{
    [Fact]
    public async Task OneOpenAuditOfATypePerShopAndADeletedOneIsGoneFromServerAndDevice()
    {
        using var app = new ApiAndApp();
        var audits = await SignInAsync(app);

        var (created, id) = await audits.CreateInventorySnapshotAsync(InventorySnapshotType.PCTInventory, 1, null);
        Assert.Equal(ErrorCodes.Success, created);
        Assert.True(await audits.AuditExistsAsync(1, InventorySnapshotType.PCTInventory));
        // A second audit of the same type for shop 1 is refused as a conflict, and no id is
        // returned.
        Assert.Equal((ErrorCodes.InventoryAuditConflictsExist, 0L), await audits.CreateInventorySnapshotAsync(InventorySnapshotType.PCTInventory, 1, null));
        // The new audit starts with three listed items.
        Assert.Equal(3, (await audits.GetPCTInventorySnapshotDetailsAsync(id)).Count);

        // The type must match the audit's own, so deleting it as a casing inventory fails and
        // leaves it in place.
        Assert.False(await audits.DeleteInventorySnapshotAsync(id, InventorySnapshotType.CasingInventory));
        Assert.True(await audits.DeleteInventorySnapshotAsync(id, InventorySnapshotType.PCTInventory));
        Assert.Null(await audits.GetInventorySnapshotByIdAsync(id));
        Assert.DoesNotContain(await audits.GetInventorySnapshotsAsync(1), x => x.Id == id);
    }

    [Fact]
    public async Task AnItemTheAuditDidNotListWaitsWithItsCountAndIsListedWithoutAVarianceOnSync()
    {
        using var app = new ApiAndApp();
        // Captured in the callback so the test can point the client elsewhere while the audit
        // service keeps using it.
        IHttpClientManager http = null;
        var audits = await SignInAsync(app, x => http = x.GetRequiredService<IHttpClientManager>());
        var (_, id) = await audits.CreateInventorySnapshotAsync(InventorySnapshotType.PCTInventory, 1, null);

        // Points the client where no server answers, so the sync below fails.
        http.Initialize("http://127.0.0.1:9/");
        // Item 7 is not on the audit, so a detail for it is added on the device.
        Assert.True(await audits.InsertSnapshotDetailAsync(new PCTInventorySnapshotDetailLocal { SnapshotId = id, RetreadShopId = 1, PCTBrandPatternWidthId = 7 }));
        Assert.True(await audits.InsertInventoryDetailAsync(Count(id, 1, 40, pctBrandPatternWidthId: 7)));
        Assert.False(await audits.SyncPCTInventoryAsync());
        // The failed sync leaves the unlisted item and its count waiting on the device.
        Assert.True(await audits.HasPCTInventorySnapshotDetailAsync(id, 7, null));

        http.Initialize(app.Api.Urls.First());
        Assert.True(await audits.SyncPCTInventoryAsync());
        // After the sync, every detail has a positive id and none is waiting.
        Assert.All(await audits.GetPCTInventorySnapshotDetailsAsync(id), x => Assert.True(!x.WaitingSync && x.Id > 0));
        var summary = (await audits.GetPCTInventorySummaryForReviewAsync(id)).Single(x => x.PCTBrandPatternWidthId == 7);
        // Item 7 shows its count of 1 but no variance, since it has no listed quantity to compare
        // with.
        Assert.Equal((1m, null), (summary.ScannedQuantity.Value, summary.QuantityVariance));
        Assert.Equal(1m, (await audits.GetInventorySnapshotByIdAsync(id)).ScannedDetailQuantity);
    }

    [Fact]
    public async Task AReversedCountNetsToZeroAndStaysMarkedReversed()
    {
        using var app = new ApiAndApp();
        var audits = await SignInAsync(app);
        var (_, id) = await audits.CreateInventorySnapshotAsync(InventorySnapshotType.PCTInventory, 1, null);
        var item = (await audits.GetPCTInventorySnapshotDetailsAsync(id, x => x.CushionGumId == 1)).Single();
        // Records a count of 3 for cushion gum 1, with weight 61.
        await audits.InsertInventoryDetailAsync(Count(id, 3, 61, cushionGumId: 1));

        await InventoryDetailViewModel.ReverseAsync(audits, (await audits.GetPCTInventoryDetailsAsync(id)).Single(), "admin");

        var counts = await audits.GetPCTInventoryDetailsAsync(id, item.Id);
        // Reversing keeps the original count and adds its negative, so the quantities net to 3 +
        // (-3) = 0.
        Assert.Equal([3m, -3m], counts.Select(x => x.Quantity));
        Assert.All(counts, x => Assert.True(x.IsScanReversed && !x.WaitingSync));
        var summary = (await audits.GetPCTInventorySummaryForReviewAsync(id)).Single(x => x.Id == item.Id);
        // With a net count of 0 against an on-hand quantity of 10, the quantity variance is 0 - 10
        // = -10.
        Assert.Equal((0m, -10m, -200m), (summary.ScannedQuantity.Value, summary.QuantityVariance.Value, summary.WeightVariance.Value));
    }

    [Fact]
    public void TheReviewFiltersByVarianceThresholdHidesEmptyItemsAndSorts()
    {
        // Quantity variances are counted minus on hand: A 0, B 0, C -3, D 2. The weight variances
        // are 0, 0, -25 and 40.
        var items = new[] { Item("A", onHand: 4, counted: 4, weight: 0), Item("B", onHand: 0, counted: 0, weight: 0), Item("C", onHand: 10, counted: 7, weight: -25), Item("D", onHand: 1, counted: 3, weight: 40) };
        string[] Apply(ReviewFilterSortOptions options) => options.Apply(items).Select(x => x.Description).ToArray();

        // The default keeps every item in input order.
        Assert.Equal(["A", "B", "C", "D"], Apply(ReviewFilterSortOptions.Default));
        // Hiding empty entries drops only B, which has nothing on hand and nothing counted.
        Assert.Equal(["A", "C", "D"], Apply(ReviewFilterSortOptions.Default with { HideZeroInventoryEntries = true }));
        // A threshold of 2 either way keeps C (-3) and D (2), so the threshold is inclusive and
        // applies to the size of the variance. Descending order puts D's 2 first.
        Assert.Equal(["D", "C"], Apply(ReviewFilterSortOptions.Default with { FilterOption = "QtyVariance", QuantityThreshold = 2, SortOption = "QtyVarDescending" }));
        // A weight threshold of 25 either way keeps C (-25) and D (40). Ascending quantity
        // variance then puts C's -3 before D's 2.
        Assert.Equal(["C", "D"], Apply(ReviewFilterSortOptions.Default with { FilterOption = "WeightVariance", WeightThreshold = 25, SortOption = "QtyVarAscending" }));
    }

    private static async Task<IInventorySnapshotService> SignInAsync(ApiAndApp app, Action<IServiceProvider> use = null)
    {
        var services = app.Start();
        await services.GetRequiredService<IUserSessionService>().LoginAsync("admin", "Admin123!");
        use?.Invoke(services);
        return services.GetRequiredService<IInventorySnapshotService>();
    }

    /// <summary>
    /// Each count refers to a single item. When a cushion gum id is given, the pattern-width id is
    /// cleared; otherwise the pattern-width id defaults to 1.
    /// </summary>
    private static PCTInventoryDetailLocal Count(long snapshotId, decimal quantity, decimal weight, long? pctBrandPatternWidthId = 1, long? cushionGumId = null)
        => new()
        {
            SnapshotId = snapshotId,
            PCTBrandPatternWidthId = cushionGumId == null ? pctBrandPatternWidthId : null,
            CushionGumId = cushionGumId,
            Quantity = quantity,
            Weight = weight,
            CreatedBy = "admin",
            UpdatedBy = "admin",
        };

    /// <summary>
    /// The variance is set as counted minus on hand, so each item's numbers agree with each other.
    /// </summary>
    private static InventoryReviewListItemViewModel Item(string description, decimal onHand, decimal counted, decimal weight)
        => new()
        {
            Description = description,
            InventorySummary = new() { OnHandQuantity = onHand, ScannedQuantity = counted, QuantityVariance = counted - onHand, WeightVariancePercent = weight },
        };
}
