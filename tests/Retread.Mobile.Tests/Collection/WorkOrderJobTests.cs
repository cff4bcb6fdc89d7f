/*
 * Drives the collection module's work-order list on an AppOnDevice, as a signed-in user. The tests
 * download, create, edit, delete, find orders by a scanned barcode, and upload one with an e-mail
 * report and a printed PDF. After each job they check the screen, the phone's store or the API's
 * CollectionStore. OnWorkOrderList gives every test, here and in CasingJobTests, the same start.
 * ScreenExtensions turns labels seen on the screen into the numbered tap and type commands the
 * tests send.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.Collection;

/// <summary>The work-order jobs of the collection module, as a user does them on the Device.</summary>
[Collection("AppData")]
public class WorkOrderJobTests
{
    /// <summary>Signed in as admin (site 1), on the work order list, the site's requests downloaded when asked.</summary>
    internal static AppOnDevice OnWorkOrderList(bool download = true)
    {
        var app = new AppOnDevice();
        // Fields 3 and 6 of the sign-in screen take the user name and the password at fixed
        // positions, so a change to that layout breaks every test that starts here.
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Tap("Log in");
        app.Tap("Collection");
        if (download)
        {
            // Taps the last screen line ending in "button", by its leading number, to reach
            // DownloadCollectionRequests; the wait comes before any test reads the list.
            app.Do($"tap {app.Do("screen").Split('\n').Last(x => x.TrimEnd().EndsWith("button")).Trim().Split(' ')[0]}");
            app.Tap("DownloadCollectionRequests");
            app.Do("wait");
        }

        return app;
    }

    [Fact]
    public void TheSitesCollectionRequestsComeDownWithTheirCasingCounts()
    {
        using var app = OnWorkOrderList();

        var screen = app.Do("screen");
        // The row's 0/3 counts request 5001's three pre-listed casings, none collected yet; 5003
        // must not be among the downloaded rows.
        Assert.Contains("item    Work order | 5001 | Fleet One | 100501-1 - Fleet One Depot | ReqDelivery | 02/01/2025 | Local | 0/3", screen);
        Assert.Contains("item    Work order | 5002 | Haulage Two | 100502-1 - Haulage Two Yard | National | 0/1", screen);
        Assert.DoesNotContain("5003", screen);
    }

    [Fact]
    public void AWorkOrderIsCreatedForAnAccountFoundBySearchEditedAndAnotherDeleted()
    {
        using var app = OnWorkOrderList();
        // Saving a new work order without an account shows errAccountRequired.
        app.Tap("CreateNewWorkOrder");
        app.Tap("<f00c>");
        Assert.Contains("errAccountRequired", app.Do("screen"));

        app.Tap("<f002>");
        // The search is typed in lower case and still finds the location row tapped next, which
        // the saved header shows as FleetAccountLocationId 1005.
        app.Tap("<f1de>");
        app.Type("City", "eastport");
        app.Tap("Search");
        app.Tap("area    F1 | Fleet One Yard");
        app.Type("CustomerRef#", "REF-77");
        // The two user rows tapped here leave CollectorUserId 3 in the saved header.
        app.Tap("Anna Admin");
        app.Tap("Erin Old");
        app.Type("ReqDeliveryDate", DateTime.Today.AddDays(6).ToString("yyyy-MM-dd"));
        app.Tap("<f00c>");
        // The date is formatted with the current culture's short pattern (:d), so the expected
        // text must match the app's own formatting; the new order gets number 5005.
        Assert.Contains($"Work order | 5005 | Fleet One | 100501-2 - Fleet One Yard | ReqDelivery | {DateTime.Today.AddDays(6):d} | Local | 0", app.Do("screen"));

        app.Do($"tap {int.Parse(app.N("| 5005 |")) + 1}");
        app.Tap("Edit");
        app.Type("CustomerRef#", "REF-78");
        // A past delivery date is refused with errInvalidDeliveryDate, and today's date is
        // accepted.
        app.Type("ReqDeliveryDate", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
        app.Tap("<f00c>");
        Assert.Contains("errInvalidDeliveryDate", app.Do("screen"));
        app.Type("ReqDeliveryDate", DateTime.Today.ToString("yyyy-MM-dd"));
        app.Tap("<f00c>");
        // The summary is found by WorkOrderNumber 5005, and its Id then loads the header that is
        // checked.
        var saved = app.Phone.Run(async () => (await app.Phone.Services.GetRequiredService<IWorkOrderService>().GetLocalWorkOrderSummariesAsync()).Single(x => x.WorkOrderNumber == 5005)).Result;
        var header = app.Phone.Run(() => app.Phone.Services.GetRequiredService<IWorkOrderService>().GetWorkOrderByIdAsync(saved.Id)).Result;
        Assert.Equal(("REF-78", 3L, 1005L, DateTime.Today), (header.CustomerReferenceNo, header.CollectorUserId, header.FleetAccountLocationId, header.RequestDeliveryDate));

        // Deleting 5002 through its confirmation leaves 5001 on the list.
        app.Do($"tap {int.Parse(app.N("| 5002 |")) + 1}");
        app.Tap("Delete");
        app.Tap("button  Delete");
        var list = app.Do("screen");
        Assert.DoesNotContain("5002", list);
        Assert.Contains("5001", list);

        app.Do("back");
        app.Tap("Settings");
        app.Tap("Log out");
        // Logging out while a local work order is not uploaded brings up the warning checked here.
        Assert.Contains("has not been uploaded", app.Do("screen"));
    }

    [Fact]
    public void TheWorkOrderHoldingAScannedBarcodeOpens()
    {
        using var app = OnWorkOrderList();

        // 100000004 is held by both 5002 and 5004, so the scan lists both; tapping 5004 opens that
        // order.
        app.Do("scan 100000004");
        var found = app.Do("screen");
        Assert.Contains("Barcode: 100000004", found);
        Assert.Contains("| 5002 |", found);
        app.Tap("| 5004 |");
        Assert.Contains("Dealer Tyres Main", app.Do("screen"));
        app.Do("back");

        // A barcode held by one order opens that order directly; an unknown one shows "Barcode not
        // found.".
        app.Do("scan 100000001");
        Assert.Contains("Fleet One Depot", app.Do("screen"));
        app.Do("back");
        app.Do("scan 999");
        Assert.Contains("Barcode not found.", app.Do("screen"));
    }

    [Fact]
    public void AWorkOrderGoesUpWithItsEmailReportLeavesTheDeviceAndItsPdfIsPrinted()
    {
        using var app = OnWorkOrderList();
        app.Do($"tap {int.Parse(app.N("| 5001 |")) + 1}");
        app.Tap("UploadAndSendEmail");
        // A malformed address is refused on <e20a>. The two addresses typed next, separated by a
        // comma and a space, reach the server's SentEmails joined without the space.
        app.Type("RecipientEmail", "not-an-address");
        app.Tap("<e20a>");
        Assert.Contains("Enter valid e-mail addresses.", app.Do("screen"));
        app.Type("RecipientEmail", "fleet@one.test, ops@one.test");
        app.Type("Comments", "Casings not found on site");
        app.Tap("<e20a>");
        // None of the three pre-listed casings was collected, so UncollectedCasingsMissingOption
        // uploads all three marked Deleted, with status Open, and the order leaves the device
        // list.
        app.Tap("UncollectedCasingsMissingOption");
        app.Do("wait");
        Assert.DoesNotContain("5001", app.Do("screen"));

        var server = app.Api.Services.GetRequiredService<CollectionStore>();
        var uploaded = server.WorkOrders.Single(x => x.Id == 7001);
        Assert.Equal((WorkOrderStatus.Open, 3), (uploaded.Status, uploaded.Casings.Count(x => x.Deleted)));
        Assert.Equal("fleet@one.test,ops@one.test", server.SentEmails.Single().Recipients);

        app.Do($"tap {app.Do("screen").Split('\n').Last(x => x.TrimEnd().EndsWith("button")).Trim().Split(' ')[0]}");
        app.Tap("UploadedWorkorders");
        app.Tap("| 5001 |");
        app.Do("wait");
        // The print spool is the "print" folder beside AppDataDirectory, and it must hold exactly
        // one file, which names work order 5001.
        var spool = Path.Combine(Path.GetDirectoryName(app.On(() => FileSystem.AppDataDirectory)), "print");
        Assert.Contains("(Work order 5001)", File.ReadAllText(Directory.GetFiles(spool).Single()));
    }
}

/// <summary>Taps and typing by what the screen shows.</summary>
internal static class ScreenExtensions
{
    /// <summary>
    /// The value N gives for the text goes into the tap command; other callers parse it as a number
    /// and add 1 to reach the control on the following line.
    /// </summary>
    public static void Tap(this AppOnDevice app, string text) => app.Do($"tap {app.N(text)}");

    /// <summary>Types into the first field (entry or date) below the line that holds the label.</summary>
    public static void Type(this AppOnDevice app, string label, string text)
    {
        var lines = app.Do("screen").Split('\n').Skip(1).Select(x => x.Trim()).ToList();
        // The field is the first line at or after the label whose second word is entry or date;
        // the edge cases are those of PickerExtensions.Open.
        var field = lines.Skip(lines.FindIndex(x => x.Contains(label))).First(x => x.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[1] is "entry" or "date");
        // The text follows the field's number unchanged; an empty text sends "type N " with
        // nothing after it, which the casing test uses to clear the barcode.
        app.Do($"type {field.Split(' ')[0]} {text}");
    }
}
