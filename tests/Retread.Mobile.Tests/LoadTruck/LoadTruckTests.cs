/*
 * Goes through the load-truck screens as admin with the text harness. The tests create each kind
 * of document, email and upload notes, scan casings onto server notes and read refused scans. The
 * helpers turn screen text into taps: Options opens the page's action button, Add starts a
 * document from the list, Pick taps a line relative to a found text and then an item, and
 * SaveAndBack saves a form and leaves it. The upload test then reads the server's LoadTruckStore
 * to see what arrived.
 */
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.LoadTruck;

/// <summary>Loading a truck on the Device, as the admin user goes through it on the screen.</summary>
[Collection("AppData")]
public class LoadTruckTests
{
    private static AppOnDevice OnLoadTruck()
    {
        var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        app.Do($"tap {app.N("LoadTruck")}");
        return app;
    }

    /// <summary>Opens the page's action button (the last thing on the screen) and picks one of its actions.</summary>
    private static void Options(AppOnDevice app, string action)
    {
        // The trailing newline is trimmed first, so the line count minus one is the number of the
        // last line, the action button.
        app.Do($"tap {app.Do("screen").TrimEnd().Split('\n').Length - 1}");
        app.Do($"tap {app.N(action)}");
    }

    /// <summary>
    /// Matches nine-digit numbers starting with 3, the casing barcodes used here, in screen order.
    /// </summary>
    private static string[] Barcodes(string screen) => Regex.Matches(screen, @"\b3\d{8}\b").Select(x => x.Value).ToArray();

    /// <summary>Adds a document of the type through the list's add button; its form opens.</summary>
    private static void Add(AppOnDevice app, string type)
    {
        app.Do($"tap {app.N("AddNew")}");
        app.Do($"tap {app.N(type)}");
    }

    /// <summary>Taps the line <paramref name="below"/> lines under the first one holding the text, then the item holding the other text.</summary>
    private static void Pick(AppOnDevice app, string text, string item, int below = 0)
    {
        // below may be negative, as in the dealer pick, to tap a line above the found one.
        app.Do($"tap {int.Parse(app.N(text)) + below}");
        app.Do($"tap {app.N(item)}");
    }

    private static void SaveAndBack(AppOnDevice app)
    {
        app.Do($"tap {app.N("<f00c>")}");
        app.Do("back");
    }

    [Fact]
    public void EveryKindOfDocumentIsCreatedOneEditedAndANoteWithoutCustomerRefused()
    {
        using var app = OnLoadTruck();
        Add(app, "DeliveryNote");
        // Saving a delivery note before a fleet location is chosen is refused with
        // errFleetLocationRequired.
        app.Do($"tap {app.N("<f00c>")}");
        Assert.Contains("errFleetLocationRequired", app.Do("screen"));
        Pick(app, "<f002>", "Fleet One Depot");
        SaveAndBack(app);
        Add(app, "DeliveryNote");
        // The note is switched from Fleet to Dealer: the tap lands one line above the Dealer text
        // before Apply, and then a dealer location is picked.
        Pick(app, "Fleet", "Dealer");
        Pick(app, "Dealer", "Apply", -1);
        Pick(app, "<f002>", "Dealer Tyres Main");
        SaveAndBack(app);
        // A transfer within Plant North is listed as an internal transfer and takes a storage
        // location from one line under its caption. A transfer to Plant East is listed as
        // plant-to-plant.
        Add(app, "lblTransfer");
        Pick(app, "Select plant", "Plant North");
        Pick(app, "StorageLocation", "Rack A", 1);
        SaveAndBack(app);
        Add(app, "lblTransfer");
        Pick(app, "Select plant", "Plant East");
        SaveAndBack(app);
        Add(app, "ProductReturn");
        // The product return's store sits two lines under its caption. After saving, a casing is
        // scanned in and then taken off with a swipe and the <f2ed> action.
        Pick(app, "Select store", "Store South", 2);
        app.Do($"tap {app.N("<f00c>")}");
        app.Do("scan 300000011");
        app.Do($"swipe {app.N("300000011")}");
        app.Do($"tap {app.N("<f2ed>")}");
        Assert.DoesNotContain("300000011", app.Do("screen"));
        app.Do("back");

        // Dock 4 is typed into the transfer's empty [] field. Reopening the form shows it as [Dock
        // 4], so the edit was saved.
        Pick(app, "Plant-to-plant transfer", "Edit", 1);
        app.Do($"type {app.N("[]")} Dock 4");
        app.Do($"tap {app.N("<f00c>")}");
        var list = app.Do("screen");
        foreach (var document in new[] { "DeliveryNote | Fleet One", "DeliveryNote | Dealer Tyres", "lblInternalTransfer | From: Plant North | To: Plant North", "Plant-to-plant transfer | From: Plant North | To: Plant East", "ProductReturn | To: Store South" })
            Assert.Contains(document, list);
        Pick(app, "Plant-to-plant transfer", "Edit", 1);
        Assert.Contains("[Dock 4]", app.Do("screen"));

        app.Do("back");
        app.Do("back");
        // Logging out while documents are not yet uploaded brings the warning about work left on
        // the device.
        Pick(app, "Settings", "Log out");
        Assert.Contains("There is work on this device that has not been uploaded.", app.Do("screen"));
    }

    [Fact]
    public void ANoteIsEmailedAndUploadedAndTheRestUploadedAsDeliveredLeavingTheDevice()
    {
        using var app = OnLoadTruck();
        Options(app, "Refresh");
        Pick(app, "DN-8001", "EmailNote", 1);
        // The two recipients are typed separated by a semicolon and space; the server receives
        // them joined by a comma with no space.
        app.Do($"type {app.N("(Recipients)")} ops@fleet.test; yard@fleet.test");
        app.Do($"tap {app.N("<e20a>")}");
        app.Do($"tap {app.N("DN-8001")}");
        // 300000011 is scanned onto DN-8001 before that note is uploaded alone. tap 2 confirms the
        // dialog, and wait lets the upload finish.
        app.Do("scan 300000011");
        app.Do("back");
        Pick(app, "DN-8001", "lblUpload", 1);
        app.Do("tap 2");
        app.Do("wait");
        // UploadAll with MarkAllAsDelivered sends the rest, so the device is left with no
        // documents.
        Options(app, "UploadAll");
        app.Do($"tap {app.N("MarkAllAsDelivered")}");
        app.Do("tap 2");
        app.Do("wait");

        Assert.Contains("AddDocumentToStart", app.Do("screen"));
        var server = app.Api.Services.GetRequiredService<LoadTruckStore>();
        var note = server.Notes.Single(x => x.Id == 8001);
        // Note 8001 is InDelivery and holds only 300000011, whose Scanned flag on the server is
        // false. 8002, sent through UploadAll, is Delivered.
        Assert.Equal((DeliveryNoteStatus.InDelivery, "300000011", false), (note.Status, note.Casings.Single().Barcode, note.Casings.Single().Scanned));
        Assert.Equal("ops@fleet.test,yard@fleet.test", server.Emails.Single().CustomerEmailAddress);
        Assert.Equal(DeliveryNoteStatus.Delivered, server.Notes.Single(x => x.Id == 8002).Status);
    }

    [Fact]
    public void ServerNotesComeDownAndCasingsAreScannedOntoThemDuplicatesResolvedAndSorted()
    {
        using var app = OnLoadTruck();
        // Scanning a casing from the list opens the plant-to-plant transfer summary that holds it.
        app.Do("scan 300000003");
        var note = app.Do("screen");
        Assert.StartsWith("== LoadTruckPlantToPlantTransferSummaryView", note);
        Assert.Contains("<f058> | 300000003", note);

        // Server documents are dated in the past: their edit form starts from today, and saves.
        Options(app, "Edit");
        app.Do($"tap {app.N("<f00c>")}");
        Assert.StartsWith("== LoadTruckPlantToPlantTransferSummaryView", app.Do("screen"));
        app.Do("back");
        Options(app, "Refresh");
        Assert.Contains("DN-8001 | Fleet One | 100501-1 - Fleet One Depot", app.Do("screen"));
        app.Do($"tap {app.N("DN-8001")}");
        Options(app, "Edit");
        app.Do($"tap {app.N("<f00c>")}");
        // Saving the edited server note moves its delivery date to today.
        Assert.Contains($"DeliveryDate: {DateTime.Today:MM/dd/yyyy}", app.Do("screen"));
        app.Do("scan 300000011");
        app.Do("scan 300000019");
        // 300000019 is carried by more than one tire. Resolving picks the one listed as 5001 - 003
        // under Fleet One Depot, and the note then counts 2 of its 4 casings scanned, also shown
        // on the email page.
        Assert.Contains("300000019 | MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire | lblResolve", app.Do("screen"));
        app.Do($"tap {app.N("lblResolve")}");
        app.Do($"tap {app.N("100501-1 - Fleet One Depot | 5001 - 003")}");
        Assert.Contains("2/4", app.Do("screen"));
        Options(app, "EmailNote");
        Assert.Contains("label   2/4", app.Do("screen"));
        app.Do("back");

        // BarcodeDescending orders the note's four barcodes from highest to lowest.
        app.Do($"tap {app.N("<f160>")}");
        app.Do($"tap {app.N("BarcodeDescending")}");
        Assert.Equal(["300000019", "300000011", "300000002", "300000001"], Barcodes(app.Do("screen")));
    }

    [Fact]
    public void AScanIsRefusedWithItsReasonUntilTheRefusalIsReadAndGoes()
    {
        using var app = OnLoadTruck();
        Options(app, "Refresh");
        app.Do($"tap {app.N("DN-8001")}");
        // Each barcode is refused for its own reason: unknown, another site, not part of the
        // note's fleet, or already in a transfer. All four stay listed as errors.
        foreach (var barcode in new[] { "999", "300000021", "300000012", "300000003" })
            app.Do($"scan {barcode}");

        var screen = app.Do("screen");
        Assert.Contains("LoadTruckError (4)", screen);
        Assert.Contains("999 | BarCodeNotFound", screen);
        Assert.Contains("300000021 | This casing is for another site.: Plant East", screen);
        Assert.Contains("300000012 | CasingNotPartOfFleet", screen);
        Assert.Contains("300000003 | msgCasingIsInTransferDN", screen);

        // Tapping an error opens its alert; tap 2 dismisses it, removing that error and dropping
        // the count to 3.
        app.Do($"tap {app.N("999 | BarCodeNotFound")}");
        Assert.StartsWith("== alert: LoadTruckError", app.Do("screen"));
        app.Do("tap 2");
        Assert.DoesNotContain("999", app.Do("screen"));
        Assert.Contains("LoadTruckError (3)", app.Do("screen"));
    }
}
