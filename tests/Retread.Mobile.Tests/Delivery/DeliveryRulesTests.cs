/*
 * Tests which delivery-note data stays on the device. A second download keeps the casings already
 * marked. Uploading all notes removes an accepted note with its casings and signature, while a
 * refused note keeps its work. SignedInAsync downloads the pending notes once, so each test starts
 * with DN-8101 and DN-8102 on the device.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.Delivery;

/// <summary>The delivery-note service's rules for what stays on the device.</summary>
[Collection("AppData")]
public class DeliveryRulesTests
{
    private static async Task<IDeliveryNoteService> SignedInAsync(ApiAndApp app)
    {
        var services = app.Start();
        await services.GetRequiredService<IUserSessionService>().LoginAsync("admin", "Admin123!");
        var deliveries = services.GetRequiredService<IDeliveryNoteService>();
        await deliveries.GetPendingDeliveryNotesAsync();
        return deliveries;
    }

    [Fact]
    public async Task ADownloadAgainKeepsTheDeliveriesMarkedOnTheDevice()
    {
        using var app = new ApiAndApp();
        var deliveries = await SignedInAsync(app);
        // Index 1 is the second of the three casings of note 8101, and the same position is
        // expected to be delivered further down.
        var casing = (await deliveries.GetDeliveryCasingsAsync(8101))[1];
        casing.IsScanned = true;
        await deliveries.SaveDeliveryCasing(casing);

        // The repeat download must merge with the local marks, not replace them.
        await deliveries.GetPendingDeliveryNotesAsync();

        Assert.Equal([("DN-8101", 3, 1), ("DN-8102", 1, 0)],
            (await deliveries.GetLocalPendingDeliveryNotes()).Select(x => (x.DeliveryNoteNumber, x.CasingCount, x.ProcessedCasingCount)));
        Assert.Equal([false, true, false], (await deliveries.GetDeliveryCasingsAsync(8101)).Select(x => x.IsDelivered));
    }

    [Fact]
    public async Task UploadingAllSendsEveryNoteAndANoteTheServerRefusesStaysWithItsWork()
    {
        using var app = new ApiAndApp();
        var deliveries = await SignedInAsync(app);
        await deliveries.AddUpdateSignatureAsync(new DeliverySignature { DeliveryNoteId = 8101, DriverName = "Joe", DriverSignature = [1], CustomerName = "Carl", CustomerSignature = [2] });
        // Unlike 8101, this note has no customer name or signature, and the server is expected to
        // refuse it.
        await deliveries.AddUpdateSignatureAsync(new DeliverySignature { DeliveryNoteId = 8102, DriverName = "Joe", DriverSignature = [1] });

        var response = await deliveries.UploadPendingDeliveriesAsync();

        Assert.Equal([8101L], response.Data.Successful);
        Assert.Equal(8102, response.Data.Failed.Single().DeliveryNoteId);
        Assert.Equal(["DN-8102"], (await deliveries.GetLocalPendingDeliveryNotes()).Select(x => x.DeliveryNoteNumber));
        // The accepted note's casings and signature are gone from the device once it is uploaded.
        Assert.Empty(await deliveries.GetDeliveryCasingsAsync(8101));
        Assert.Null(await deliveries.GetSignatureByIdAsync(8101));
        // The refused note keeps its signature for a later attempt.
        Assert.Equal("Joe", (await deliveries.GetSignatureByIdAsync(8102)).DriverName);
    }
}
