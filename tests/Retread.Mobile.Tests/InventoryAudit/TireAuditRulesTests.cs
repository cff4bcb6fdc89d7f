/*
 * Calls a started app's audit service directly against a live API, without screens, to pin the
 * server's answers to casing scans. SignInAsync starts the pair, logs in as admin and hands back
 * the service. Each test then opens its own snapshot on shop 1 and scans into it by barcode or by
 * casing id.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.InventoryAudit;

/// <summary>
/// The server's checks of tire scans, as the audit's service reaches them. The seed's stock at
/// Plant North: casings 900100001-3 (the third of Haulage Two), two casings both carrying
/// 900100009, and finished goods 910100001-3; casing 900100006 is at Plant East.
/// </summary>
[Collection("AppData")]
public class TireAuditRulesTests
{
    [Fact]
    public async Task ACasingScanIsCheckedOnceAndADuplicateBarcodeIsResolvedByCasingId()
    {
        using var app = new ApiAndApp();
        var audits = await SignInAsync(app);
        var (_, id) = await audits.CreateInventorySnapshotAsync(InventorySnapshotType.CasingInventory, 1, null);

        Assert.True((await audits.ScanCasingSnapshotDetailAsync(1, id, "900100001")).IsSuccess);
        // A repeated barcode is refused with CasingAlreadyScanned. An unknown barcode gives
        // NotFound, and a finished-goods barcode gives IncorrectItemCode.
        Assert.Equal(ErrorCodes.CasingAlreadyScanned, (await audits.ScanCasingSnapshotDetailAsync(1, id, "900100001")).ErrorCode);
        Assert.Equal(ErrorCodes.NotFound, (await audits.ScanCasingSnapshotDetailAsync(1, id, "999")).ErrorCode);
        Assert.Equal(ErrorCodes.InventoryAuditIncorrectItemCode, (await audits.ScanCasingSnapshotDetailAsync(1, id, "910100001")).ErrorCode);
        // A barcode carried by two casings is not taken. The error lists both casing ids, 9004
        // then 9005, and scanning by casing id 9005 settles it.
        var duplicate = await audits.ScanCasingSnapshotDetailAsync(1, id, "900100009");
        Assert.Equal(ErrorCodes.InventoryAuditDuplicateCasingBarcode, duplicate.ErrorCode);
        Assert.Equal([9004L, 9005L], duplicate.Data.DuplicateBarcodeList.Select(x => x.CasingId));
        Assert.True((await audits.ScanCasingSnapshotDetailByCasingIdAsync(1, id, 9005)).IsSuccess);

        // A casing from another plant is still taken, flagged as added after the snapshot.
        var found = await audits.ScanCasingSnapshotDetailAsync(1, id, "900100006");
        Assert.True(found.IsSuccess && found.Data.CasingSnapshotDetail.IsAddedAfterSnapshot);
        // Scanned details come back in scan order. The six details are the plant's five casings
        // (three plus the two sharing 900100009) and the added one.
        var details = await audits.GetCasingSnapshotDetailsAsync(id);
        Assert.Equal(["900100001", "900100009", "900100006"], details.Where(x => x.IsScanned).Select(x => x.Barcode));
        Assert.Equal(6, details.Count);
    }

    [Fact]
    public async Task ACustomerAuditListsAndTakesOnlyTheAccountsTiresAndARemovedScanIsTakenBack()
    {
        using var app = new ApiAndApp();
        var audits = await SignInAsync(app);
        // Account 502 narrows the snapshot to its own tires, 9003 and 9005, and a tire of another
        // account is refused with IncorrectAccount.
        var (_, id) = await audits.CreateInventorySnapshotAsync(InventorySnapshotType.CustomerCasingInventory, 1, 502);

        Assert.Equal([9003L, 9005L], (await audits.GetCasingSnapshotDetailsAsync(id)).Select(x => x.CasingId));
        Assert.Equal(ErrorCodes.InventoryAuditIncorrectAccount, (await audits.ScanCasingSnapshotDetailAsync(1, id, "900100001")).ErrorCode);
        // The shared barcode 900100009 is taken here with no duplicate to resolve, since only 9005
        // of its casings is in this snapshot.
        var listed = await audits.ScanCasingSnapshotDetailAsync(1, id, "900100009");
        var added = await audits.ScanCasingSnapshotDetailAsync(1, id, "900100006");

        // Deleting a listed scan returns that tire to unscanned, and deleting the added one drops
        // it entirely. Both listed ids are unscanned again, and the on-hand total is 2.
        Assert.True(await audits.DeleteCasingSnapshotDetailAsync(id, listed.Data.CasingSnapshotDetail.Id));
        Assert.True(await audits.DeleteCasingSnapshotDetailAsync(id, added.Data.CasingSnapshotDetail.Id));
        Assert.Equal([9003L, 9005L], (await audits.GetCasingSnapshotDetailsAsync(id)).Where(x => !x.IsScanned).Select(x => x.CasingId));
        Assert.Equal(2, (await audits.GetTireInventorySummaryForReviewAsync(id)).Sum(x => x.OnHandQuantity));
    }

    private static async Task<IInventorySnapshotService> SignInAsync(ApiAndApp app)
    {
        var services = app.Start();
        await services.GetRequiredService<IUserSessionService>().LoginAsync("admin", "Admin123!");
        return services.GetRequiredService<IInventorySnapshotService>();
    }
}
