/*
 * Drives the app through a text harness as the auditor working a raw-material audit. Every step is
 * a command string sent to AppOnDevice.Do, which returns the rendered screen as text. N gives the
 * number of the line holding a text, so that line can be tapped or typed into. OpenAudits logs in
 * and opens the audit list, and every test starts from there. The helpers at the end read the same
 * screen text to find entry fields, radio options and buttons.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.InventoryAudit;

/// <summary>
/// The raw-material audit on the Device, as the seed's auditor works it at Store South, where a
/// raw-material audit (reference 1002) is open.
/// </summary>
[Collection("AppData")]
public class RawMaterialAuditTests
{
    [Fact]
    public void TheSiteAuditsAreListedOnlyPermittedTypesAreOfferedOneIsDeletedAndANewOneStarted()
    {
        using var app = OpenAudits();
        Assert.Contains("RawMaterialsAudit | StartDate | Reference#: 1002 | 01/03/2025 | CreatedBy: Ida Count", app.Do("screen"));

        app.Do($"tap {app.N("NewAudit")}");
        // Only the raw-material type and Cancel are offered. Buttons keeps each button's caption
        // in screen order, so an extra type or a different order fails the assertion.
        Assert.Equal(["RawMaterialsAudit", "Cancel"], Buttons(app.Do("screen")));
        // Starting another raw-material audit while 1002 is open is refused with the
        // AuditInProgress message, which OK dismisses.
        app.Do($"tap {app.N("RawMaterialsAudit")}");
        Assert.Contains("AuditInProgress", app.Do("screen"));
        app.Do($"tap {app.N("OK")}");

        // The <f142> item opens the audit's actions; deleting and confirming leaves the site with
        // no audit.
        app.Do($"tap {app.N("<f142>")}");
        app.Do($"tap {app.N("Delete")}");
        app.Do($"tap {app.N("Yes")}");
        Assert.Contains("NoAuditLabel", app.Do("screen"));

        // With no audit open, the same type now starts at once. It opens straight into the item
        // list and takes the next reference, 1003 after 1002.
        app.Do($"tap {app.N("NewAudit")}");
        app.Do($"tap {app.N("RawMaterialsAudit")}");
        Assert.StartsWith("== InventoryListView", app.Do("screen"));
        Assert.Contains("Reference#: 1003", app.Do("screen"));
    }

    [Fact]
    public async Task TreadIsCountedByScanAndCushionGumBySearchWhileTheServerIsAwayThenSynced()
    {
        using var app = OpenAudits();
        app.Do($"tap {app.N("Reference#: 1002")}");
        // The port is saved before the server stops, so that a new server can later listen on the
        // address the app already calls.
        var port = new Uri(app.Api.Urls.First()).Port;
        await app.Api.StopAsync();

        // With the server stopped, this scan and the saves below must work from the device's own
        // store.
        app.Do("scan PCTXDA210");
        // A quantity of 0 is rejected on save with InvalidEntry, and an empty field shows
        // Required. 2.5 is accepted, and the last-added line shows it with two decimals as 2.50 /
        // 91.00.
        app.Do($"type {Field(app, "Quantity")} 0");
        app.Do($"type {Field(app, "Weight")} 91");
        app.Do($"tap {app.N("SaveItem")}");
        Assert.Contains("InvalidEntry", app.Do("screen"));
        app.Do($"type {Field(app, "Quantity")} ");
        Assert.Contains("Required", app.Do("screen"));
        app.Do($"type {Field(app, "Quantity")} 2.5");
        app.Do($"tap {app.N("SaveItem")}");
        Assert.Contains("LastAddedTreadWithWeight: PCTXDA210 Retread Brand XDA 210, 2.50 / 91.00", app.Do("screen"));

        // Cushion gum is not scanned. The area opens a search entry, and Cushion 100 is picked
        // from the results.
        app.Do($"tap {app.N("area")}");
        app.Do($"type {app.N("entry")} cushion");
        app.Do($"tap {app.N("Cushion 100")}");
        app.Do($"type {Field(app, "Quantity")} 1");
        app.Do($"type {Field(app, "Weight")} 21");
        app.Do($"tap {app.N("SaveItem")}");
        // Going back to the list and waiting lets the sync attempt finish; with no server, both
        // entries stay unsynced.
        app.Do("back");
        app.Do("wait");
        Assert.Contains("UnsyncedEntriesLabel: 2", app.Do("screen"));

        // The new server listens on the saved port. lblRetry sends both entries, and the list then
        // numbers them in the order they were saved: the tread 001, the cushion 002.
        await using var api = RetreadApiServer.Start("--Port", $"{port}");
        app.Do($"tap {app.N("lblRetry")}");
        var list = app.Do("screen");
        Assert.DoesNotContain("Unsynced", list);
        Assert.Contains("Cushion 100 | 002 | CG100 | Qty | 1.00 | Weight | 21.00", list);
        Assert.Contains("Retread Brand XDA 210 | 001 | PCTXDA210 | Qty | 2.50 | Weight | 91.00", list);
    }

    [Fact]
    public async Task TheVarianceIsReviewedFilteredSortedACountReversedAndTheAuditCompleted()
    {
        using var app = OpenAudits();
        // The two counts are written through the device's service into snapshot 2 instead of on
        // screen, so the review starts from known numbers.
        var audits = app.Phone.Services.GetRequiredService<IInventorySnapshotService>();
        await audits.InsertInventoryDetailAsync(new PCTInventoryDetailLocal { SnapshotId = 2, PCTBrandPatternWidthId = 1, Quantity = 2.5m, Weight = 91, CreatedBy = "auditor", UpdatedBy = "auditor" });
        await audits.InsertInventoryDetailAsync(new PCTInventoryDetailLocal { SnapshotId = 2, CushionGumId = 1, Quantity = 1, Weight = 21, CreatedBy = "auditor", UpdatedBy = "auditor" });
        app.Do($"tap {app.N("Reference#: 1002")}");
        app.Do($"tap {app.N("<f141>")}");
        app.Do($"tap {app.N("Review")}");
        var review = app.Do("screen");
        // Variance is count minus expected. The cushion's 1.00 against an expected 4 gives -3.00,
        // and 21 against 80 gives -59.00. The tread's -2.50 and -136.50 mean 5 and 227.5 expected.
        Assert.Contains("Cushion 100 | CG100 | Count | 1.00 | QtyVarLabel | WeightVariance | -3.00 | -59.00", review);
        Assert.Contains("Retread Brand XDA 210 | PCTXDA210 | Count | 2.50 | QtyVarLabel | WeightVariance | -2.50 | -136.50", review);

        app.Do($"tap {app.N("<f160>")}");
        // The filter changes from ShowAll to quantity variance with threshold 3, and the sort
        // changes from Item to descending quantity variance. The cushion at -3.00 stays, while the
        // tread at -2.50 drops out.
        Choose(app, "ShowAll", "QtyVariance");
        app.Do($"type {Field(app, "QuantityThreshold")} 3");
        Choose(app, "Item", "QtyVarDescending");
        app.Do($"tap {app.N("<f00c>")}");
        review = app.Do("screen");
        Assert.Contains("FilterBy: QtyVariance", review);
        Assert.DoesNotContain("Retread Brand", review);

        app.Do($"tap {app.N("Cushion 100")}");
        // Removing the cushion's count adds a reversing line of -1 and -21 rather than deleting
        // the first line. The item's count goes to 0.00, and its variance becomes the full
        // expected -4.00 and -80.00.
        app.Do($"tap {app.N("<f142>")}");
        app.Do($"tap {app.N("Remove")}");
        Assert.Contains("Qty | -1.00 | Weight | -21.00", app.Do("screen"));
        app.Do("back");
        Assert.Contains("RecentlyUpdated | Cushion 100 | CG100 | Count | 0.00 | QtyVarLabel | WeightVariance | -4.00 | -80.00", app.Do("screen"));

        // Completing and confirming closes the audit, leaving the site with no open audit.
        app.Do($"tap {app.N("<f00c>")}");
        app.Do($"tap {app.N("Yes")}");
        Assert.Contains("NoAuditLabel", app.Do("screen"));
    }

    /// <summary>
    /// Types the user name and password into the login screen's elements 3 and 6, logs in and opens
    /// the inventory audit list.
    /// </summary>
    private static AppOnDevice OpenAudits()
    {
        var app = new AppOnDevice();
        app.Do("type 3 auditor");
        app.Do("type 6 Audit123!");
        app.Do($"tap {app.N("Log in")}");
        app.Do($"tap {app.N("InventoryAudit")}");
        return app;
    }

    /// <summary>The entry of the field under the caption.</summary>
    private static string Field(AppOnDevice app, string caption)
        => app.Do("screen").Split('\n').SkipWhile(x => !x.EndsWith($"label   {caption}")).First(x => x.Contains(" entry ")).Trim().Split(' ')[0];

    /// <summary>Opens the option field showing the value and picks the option in its radio list.</summary>
    private static void Choose(AppOnDevice app, string shown, string option)
    {
        app.Do($"tap {app.N($"button  {shown}")}");
        // Tapping the line just above the option's label picks that option. That line is one less
        // than the number N gives for the label.
        app.Do($"tap {int.Parse(app.N($"label   {option}")) - 1}");
        app.Do($"tap {app.N("Apply")}");
    }

    /// <summary>
    /// Keeps each line holding a button, taking the text after its first button marker. Split's
    /// limit of 2 leaves whole any caption that itself contains the word.
    /// </summary>
    private static string[] Buttons(string screen)
        => screen.Split('\n').Where(x => x.Contains(" button ")).Select(x => x.Split("button", 2)[1].Trim()).ToArray();
}
