/*
 * Calls a started app's load-truck service against a live API to pin what leaves a note when a
 * casing is removed, and what leaves the device on upload. SignedInAsync logs in as admin and
 * fetches the notes once, and both tests rely on the server's notes 8001 and 8002 then being on
 * the device. Scan builds the barcode query for account 501 at shop 1 on the given note.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Core;
using RetreadApi;

namespace Retread.Mobile.Tests.LoadTruck;

/// <summary>The load-truck service's rules for what leaves a note and the device.</summary>
[Collection("AppData")]
public class LoadTruckRulesTests
{
    private static async Task<ILoadTruckDeliveryNoteService> SignedInAsync(ApiAndApp app)
    {
        var services = app.Start();
        await services.GetRequiredService<IUserSessionService>().LoginAsync("admin", "Admin123!");
        var loadTruck = services.GetRequiredService<ILoadTruckDeliveryNoteService>();
        // The result is unused; only the call's effect matters, since later lookups and the local
        // note list expect the server notes on the device.
        await loadTruck.GetLoadTruckDeliveryNotesAsync();
        return loadTruck;
    }

    private static DeliveryNoteCasingQuery Scan(long noteId, string barcode)
        => new() { DeliveryNoteId = noteId, DeliveryNoteType = DeliveryNoteType.DeliveryNote, RetreadShopId = 1, DeliveryNoteAccountId = 501, Barcode = barcode };

    [Fact]
    public async Task ARemovedCasingStaysUnloadedOnAServerNoteAndLeavesANoteOfTheDevice()
    {
        using var app = new ApiAndApp();
        var loadTruck = await SignedInAsync(app);
        await loadTruck.AddUpdateLoadTruckDeliveryNoteAsync(new LoadTruckDeliveryNote { Id = 1, DeliveryNoteType = DeliveryNoteType.DeliveryNote, RetreadShopId = 1, AccountId = 501, AccountLocationId = 1001 });
        // 300000001 goes onto server note 8001 and 300000011 onto device note 1, so 300000011 is
        // now on a note other than 8001.
        var onServerNote = (await loadTruck.LookupBarcodeAsync(Scan(8001, "300000001"))).ScannedCasing;
        var onDeviceNote = (await loadTruck.LookupBarcodeAsync(Scan(1, "300000011"))).ScannedCasing;
        Assert.True(await loadTruck.LocalLoadTruckBarcodeExistsInOther("300000011", 8001));

        // Removing a casing from the server note only clears its scan, so both of that note's
        // casings stay listed, unscanned. Removing one from the device note deletes the line,
        // leaving note 1 empty and the barcode on no other note.
        await loadTruck.RemoveScannedCasing(onServerNote);
        await loadTruck.RemoveScannedCasing(onDeviceNote);

        Assert.Equal([("300000001", false), ("300000002", false)], (await loadTruck.GetLoadTruckCasingsAsync(8001)).Select(x => (x.Barcode, x.IsScanned)));
        Assert.Empty(await loadTruck.GetLoadTruckCasingsAsync(1));
        Assert.False(await loadTruck.LocalLoadTruckBarcodeExistsInOther("300000011", 8001));
    }

    [Fact]
    public async Task ANoteTheServerRefusesStaysOnTheDeviceWhileTheOthersLeave()
    {
        using var app = new ApiAndApp();
        var loadTruck = await SignedInAsync(app);
        await loadTruck.AddUpdateLoadTruckDeliveryNoteAsync(new LoadTruckDeliveryNote { Id = 1, DeliveryNoteType = DeliveryNoteType.DeliveryNote, RetreadShopId = 1, AccountId = 501 });

        // Note 1 is refused and stays on the device alongside 8001, which was not sent. 8002 is
        // accepted, leaves the device and is held at TransferInProgress on the server.
        var response = await loadTruck.UploadLoadTruckNotesAsync([1, 8002], false);

        Assert.Equal([8002L], response.Data.Successful);
        Assert.Equal(1, response.Data.Failed.Single().DeliveryNoteId);
        Assert.Equal([1L, 8001L], (await loadTruck.GetLocalLoadTruckDeliveryNotes()).Select(x => x.Id).Order());
        Assert.Equal(DeliveryNoteStatus.TransferInProgress, app.Api.Services.GetRequiredService<LoadTruckStore>().Notes.Single(x => x.Id == 8002).Status);
    }
}
