/*
 * Drives the delivery screens through AppOnDevice, the way the signed-in driver would.
 * OnDeliveries signs in, can switch on delivery by click in Settings, and opens the pending list.
 * Sign fills in a sign-off pad and a name. Assertions first read the rendered screen text, then
 * check the server's LoadTruckStore and DeliveryStore through the API's services.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Collection;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.Delivery;

/// <summary>Delivering on the Device, as the admin user (the driver of DN-8101 and DN-8102) goes through it on the screen.</summary>
[Collection("AppData")]
public class DeliveryTests
{
    private static AppOnDevice OnDeliveries(bool deliveryByClick = false)
    {
        var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Tap("Log in");
        // The first test turns this setting on because it marks a casing by tapping it.
        if (deliveryByClick)
        {
            app.Tap("Settings");
            app.Do($"tap {int.Parse(app.N("Delivery by click")) + 1}");
            app.Do("back");
        }

        app.Tap("Delivery");
        app.Tap("<f2f1>");
        return app;
    }

    private static void Sign(AppOnDevice app, string signOff, string name)
    {
        app.Tap(signOff);
        app.Tap(" pad ");
        app.Type("[]", name);
        app.Tap("<f00c>");
    }

    [Fact]
    public void TheDriversDeliveriesComeDownAndCasingsAreMarkedDeliveredByScanAndByTapAndABarcodeNotOnTheNoteIsReported()
    {
        using var app = OnDeliveries(deliveryByClick: true);
        var list = app.Do("screen");
        Assert.Contains("DN-8101 | Fleet One | 100501-1 - Fleet One Depot", list);
        Assert.Contains("DN-8102 | Haulage Two", list);
        // DN-8103 is not one of the admin's notes, so it must not be listed.
        Assert.DoesNotContain("DN-8103", list);

        app.Tap("DN-8101");
        app.Do("scan 310000002");
        app.Tap("310000003");
        // A barcode that is not on the note raises an alert instead of marking anything.
        app.Do("scan 999");
        Assert.StartsWith("== alert: 999 ==\n  1 label   BarCodeNotFound", app.Do("screen"));
        app.Do("tap 2");
        app.Tap("Disable");
        app.Tap("310000002");

        var note = app.Do("screen");
        // The tap after Disable leaves both casings delivered, so the count stays at 2 of 3 and
        // only 310000001 is still an open item.
        Assert.Contains("2/3", note);
        Assert.Contains("<f058> | 310000002", note);
        Assert.Contains("<f058> | 310000003", note);
        Assert.Contains("item    310000001", note);
        app.Do("back");
        Assert.Contains("DN-8101 | Fleet One | 100501-1 - Fleet One Depot | 2 Depot Rd | Northtown, | DeliveryDate: 03/05/2025 | Local | 2/3", app.Do("screen"));
    }

    [Fact]
    public async Task TheDriverAndTheCustomerSignAndTheNoteIsEmailedAndUploadedAndLeavesTheList()
    {
        using var app = OnDeliveries();
        app.Tap("DN-8101");
        app.Tap("lblDriverSignOff");
        // Signing off is refused until at least one casing has been scanned.
        Assert.StartsWith("== alert: A signature is required. ==\n  1 label   AddCasingsBeforeSignatures", app.Do("screen"));
        app.Do("tap 2");
        app.Do("scan 310000001");
        app.Tap("lblDriverSignOff");
        app.Tap(" pad ");
        app.Tap("<f00c>");
        // Confirming the pad without a name shows the driver-name error.
        Assert.Contains("label   errDriverNameRequired", app.Do("screen"));
        app.Type("[]", "Joe Driver");
        app.Tap("<f00c>");

        app.Do("scan 310000002");
        // Scanning after signing asks whether to clear the signature. Confirming removes the
        // signature from the device, as the next assertion checks.
        Assert.StartsWith("== alert: Delivery ==\n  1 label   msgEditDeliveryClearSignature", app.Do("screen"));
        app.Tap("Yes");
        var deliveries = app.Phone.Services.GetRequiredService<IDeliveryNoteService>();
        Assert.Null(await deliveries.GetSignatureByIdAsync(8101));
        Sign(app, "lblDriverSignOff", "Joe Driver");
        Sign(app, "lblCustomerSignOff", "Carl Customer");

        app.Tap("<f141>");
        app.Tap("EmailNote");
        app.Type("(Recipients)", "ops@fleet.test");
        app.Tap("<e20a>");
        app.Tap("lblUpload");
        app.Tap("<f141>");
        app.Tap("lblUpload");
        app.Tap("lblUpload");
        // Waits for the upload to finish before the list is read.
        app.Do("wait");
        var list = app.Do("screen");
        Assert.DoesNotContain("DN-8101", list);
        Assert.Contains("DN-8102", list);

        // The note's status and scanned barcodes are held in LoadTruckStore, while sign-offs and
        // emails are held in DeliveryStore.
        var note = app.Api.Services.GetRequiredService<LoadTruckStore>().Notes.Single(x => x.Id == 8101);
        var server = app.Api.Services.GetRequiredService<DeliveryStore>();
        Assert.Equal(DeliveryNoteStatus.Delivered, note.Status);
        Assert.Equal(["310000001", "310000002"], note.Casings.Where(x => x.Scanned).Select(x => x.Barcode));
        Assert.Equal(("Joe Driver", "Carl Customer"), (server.SignOffs.Single().DriverName, server.SignOffs.Single().CustomerName));
        Assert.Equal("ops@fleet.test", server.Emails.Single().CustomerEmailAddress);
    }
}
