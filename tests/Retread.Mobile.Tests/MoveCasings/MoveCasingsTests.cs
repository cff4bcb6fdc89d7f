/*
 * Drives the move-casings screens on the simulated device as the admin at Plant North, reading
 * each screen as text and tapping items by label or number. The tests list the seeded note MC-9001
 * and create stock-to-fleet and export notes. They add casings by typing and by scanning, resolve
 * a barcode held by several tires, remove a casing and delete a note. The last test completes
 * MC-9001 with an email after its duplicate barcode is changed, then prints it from the previous
 * documents. Where the screen alone cannot prove a result, the tests also read the API's
 * MoveCasingStore.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Tests.Collection;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.MoveCasings;

/// <summary>Moving casings on the Device, as the admin user goes through it at Plant North.</summary>
[Collection("AppData")]
public class MoveCasingsTests
{
    /// <summary>
    /// Signs in by typing into fields 3 and 6, opens MoveCasings and picks the Plant North site,
    /// which leaves its list of open notes on screen.
    /// </summary>
    private static AppOnDevice OnMoveCasings()
    {
        var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Tap("Log in");
        app.Tap("MoveCasings");
        app.Tap("Plant North");
        return app;
    }

    /// <summary>Opens the page's action button (the last thing on the screen) and picks one of its actions.</summary>
    private static void Options(AppOnDevice app, string action)
    {
        // The screen text is a header line followed by one numbered line per item, so the line
        // count minus one is the number of the last item: a header plus 7 items gives 8 lines and
        // a tap on 7.
        app.Do($"tap {app.Do("screen").TrimEnd().Split('\n').Length - 1}");
        app.Tap(action);
    }

    /// <summary>A new export note to the dealer of DOT code AB12, open on its summary.</summary>
    private static void NewExport(AppOnDevice app)
    {
        app.Tap("AddNew");
        app.Tap("CasingsExport");
        // Opens the dealer search, types the DOT code into field 1, picks Dealer North from the
        // results and submits the form with <f00c>.
        app.Tap("button  --");
        app.Do("type 1 AB12");
        app.Tap("Dealer North");
        app.Tap("<f00c>");
    }

    [Fact]
    public void TheSitesOpenNotesAreListedAndNotesAreMadeForAFleetAndForAnExternalDealer()
    {
        using var app = OnMoveCasings();
        // The seeded note MC-9001 is listed with its location, its date and a casing count of 1.
        Assert.Contains("item    StockToFleet | MC-9001 | 100502-1 - Haulage Two Yard | Date: 03/03/2025 | 1", app.Do("screen"));

        app.Tap("AddNew");
        app.Tap("StockToFleet");
        app.Tap("<f00c>");
        // Submitting without a fleet location shows the required-location error, and the note is
        // only created once one is chosen through <f002>.
        Assert.Contains("errFleetLocationRequired", app.Do("screen"));
        app.Tap("<f002>");
        app.Tap("Fleet One Depot");
        app.Tap("<f00c>");
        Assert.StartsWith("== MoveCasingsDocumentSummaryView: MC-9101", app.Do("screen"));
        app.Do("back");

        NewExport(app);
        Assert.Contains("AB12 - Dealer North", app.Do("screen"));
        app.Do("back");
        var list = app.Do("screen");
        // New notes are numbered MC-9101 and MC-9102 in the order they were created, dated today,
        // each with 0 casings.
        Assert.Contains($"StockToFleet | MC-9101 | 100501-1 - Fleet One Depot | Date: {DateTime.Today:d} | 0", list);
        Assert.Contains($"CasingsExport | MC-9102 | AB12 | Date: {DateTime.Today:d} | 0", list);
    }

    [Fact]
    public void CasingsAreAddedByBarcodeOrScanWithDuplicatesResolvedAndOneRemovedAndANoteDeleted()
    {
        using var app = OnMoveCasings();
        app.Tap("MC-9001");
        Options(app, "AddNew");
        // Types the casing's barcode into field 3; 910000002 is then refused as a new barcode
        // because it is already in use.
        app.Do("type 3 910000001");
        app.Type("NewBarcode", "910000002");
        app.Tap("<f00c>");
        Assert.Contains("AlreadyInUse", app.Do("screen"));
        app.Type("NewBarcode", "410000001");
        app.Tap("<f00c>");
        app.Do("back");
        Assert.Contains("Old | 910000001 | New | 410000001", app.Do("screen"));
        app.Do("back");

        NewExport(app);
        // Three scans produce three rows: 910000004 is held by more than one tire and offers
        // lblResolve, while 910000006 is shown with InvalidCasingStatus.
        foreach (var barcode in new[] { "910000002", "910000004", "910000006" })
            app.Do($"scan {barcode}");
        var screen = app.Do("screen");
        Assert.Contains("910000004 | MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire | lblResolve", screen);
        Assert.Contains("910000006 | InvalidCasingStatus", screen);
        app.Tap("lblResolve");
        app.Tap("5002 - 001");
        // Taps the item numbered one after the 910000002 row, which opens that row's DeleteBarcode
        // action.
        app.Do($"tap {int.Parse(app.N("910000002 | RT")) + 1}");
        app.Tap("DeleteBarcode");
        screen = app.Do("screen");
        Assert.Contains("910000004 | RT | 001 | 100502-1 - Haulage Two Yard", screen);
        Assert.DoesNotContain("910000002", screen);
        // Once the screen has changed, the API store confirms that the last note kept only the
        // resolved casing.
        Assert.Equal(["910000004"], app.Api.Services.GetRequiredService<MoveCasingStore>().Notes.Last().Casings.Select(x => x.Barcode));

        Options(app, "Delete");
        app.Tap("Delete");
        Assert.DoesNotContain("CasingsExport", app.Do("screen"));
    }

    [Fact]
    public void ANoteIsCompletedWithItsEmailAfterItsDuplicateIsResolvedAndItsPdfIsPrinted()
    {
        using var app = OnMoveCasings();
        app.Tap("MC-9001");
        Options(app, "CompleteAndEmail");
        // The duplicate 400000003, whose original barcode is 910000003, is flagged on the complete
        // screen, and submitting raises DuplicateBarcodeNotReconciled.
        Assert.Contains("<f06a> | 400000003 | OriginalBarcode | 910000003 | 001 | 295/80R22.5 | Roadmax | Store South", app.Do("screen"));
        app.Tap("<f00c>");
        Assert.StartsWith("== alert: DuplicateBarcodeNotReconciled", app.Do("screen"));
        app.Do("back");
        app.Tap("910000003");
        // Gives the casing the new barcode 450000003 in field 3, which clears the duplicate so the
        // note can proceed to its email.
        app.Do("type 3 450000003");
        app.Tap("OK");
        app.Tap("<f00c>");
        app.Type("Recipients", "ops@fleet.example");
        app.Tap("<e20a>");
        // Waits for the upload to finish before the list is read, after which MC-9001 is gone from
        // the open notes.
        app.Do("wait");
        Assert.DoesNotContain("MC-9001", app.Do("screen"));

        var store = app.Api.Services.GetRequiredService<MoveCasingStore>();
        Assert.Equal("ops@fleet.example", store.Emails.Single().CustomerEmailAddress);
        // On the API, completing the note recorded the email address entered and removed stock
        // item 90103.
        Assert.DoesNotContain(store.Stock, x => x.Id == 90103);

        Options(app, "PreviousDocuments");
        Assert.Contains($"StockToFleet | MC-9001 | 100502-1 - Haulage Two Yard | 03/03/2025 | Uploaded | ", app.Do("screen"));
        app.Tap("<f142>");
        app.Tap("Print");
        // The print spool is a print folder beside the app data directory; the directory is read
        // through app.On, and the single file in it is the printed PDF.
        var spool = Path.Combine(Path.GetDirectoryName(app.On(() => FileSystem.AppDataDirectory)), "print");
        var pdf = File.ReadAllText(Directory.GetFiles(spool).Single());
        // PDF text appears as literal strings in parentheses, so these checks match the title line
        // and the line with the casing's old and new barcodes.
        Assert.Contains("(StockToFleet MC-9001)", pdf);
        Assert.Contains("(1  910000003  450000003)", pdf);
    }
}
