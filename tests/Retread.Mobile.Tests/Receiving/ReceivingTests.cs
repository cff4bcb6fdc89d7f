/*
 * Drives the receiving screen end to end through AppOnDevice text commands. Each test signs in the
 * seed user, opens Receiving at Plant North and scans barcodes. It then reads the screen dump to
 * check the listed casings, the per-document summary, the upload with its report and the refusal
 * of bad input. The helpers share no state beyond the app instance they are given. Their commands
 * must run in order, because every tap is resolved against whatever screen the previous command
 * left.
 */
using Retread.Mobile.Tests.Navigation;

namespace Retread.Mobile.Tests.Receiving;

/// <summary>Receiving on the Device, as a user goes through it on the screen.</summary>
[Collection("AppData")]
public class ReceivingTests
{
    /// <summary>The seed user signed in, receiving at Plant North, the barcodes scanned.</summary>
    static AppOnDevice ScannedAtPlantNorth(params string[] barcodes)
    {
        // The username and password fields sit at fixed screen rows 3 and 6 of the login screen.
        // The Log in button is looked up by its text with N, which gives the row number of the
        // first line holding that text.
        var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        // Receiving can only be opened after sign-in, because the dashboard is the screen that
        // shows the Receiving button.
        OpenAtPlantNorth(app);
        foreach (var barcode in barcodes)
            app.Do($"scan {barcode}");
        return app;
    }

    /// <summary>
    /// Taps Receiving, then the plant. It is reused after a restart or an upload, when the
    /// dashboard is showing again.
    /// </summary>
    static void OpenAtPlantNorth(AppOnDevice app)
    {
        app.Do($"tap {app.N("Receiving")}");
        app.Do($"tap {app.N("Plant North")}");
    }

    /// <summary>
    /// The summary sits behind a menu: the first tap opens it, and only then does the Document
    /// summary entry exist for N to find.
    /// </summary>
    static void OpenSummary(AppOnDevice app)
    {
        app.Do($"tap {app.N("<f142>")}");
        app.Do($"tap {app.N("Document summary")}");
    }

    /// <summary>
    /// Keeps only the rows containing " item " and joins them with newlines, so labels and buttons
    /// never affect the checks. With no item rows the result is an empty string, which is what
    /// Assert.Empty relies on after the upload.
    /// </summary>
    static string Items(AppOnDevice app) => string.Join("\n", app.Do("screen").Split('\n').Where(x => x.Contains(" item ")));

    [Fact]
    public void CasingsOfAWorkOrderAndATransferAreListedAndAnUnknownOrRepeatedBarcodeIsReported()
    {
        // Scanning one barcode from a work order and one from a casing transfer lists both, in
        // scan order.
        using var app = ScannedAtPlantNorth("700100001", "800100001");
        Assert.Equal("""
              1 item    <f058> | 700100001 | RT | 295/80R22.5 Roadmax RM Steer | XDA 210 | DOT | 2320 | Times retreaded | 1
              2 item    <f058> | 800100001 | RT | 295/80R22.5 Roadmax RM Steer | XDA 210 | DOT | 2320 | Times retreaded | 1
            """, Items(app), ignoreLineEndingDifferences: true);

        // An unknown barcode and a repeated one each raise a message that must be dismissed with
        // back before the next scan. The list still holds exactly two rows afterwards.
        app.Do("scan 999");
        Assert.Contains("Barcode not found.", app.Do("screen"));
        app.Do("back");
        app.Do("scan 700100001");
        Assert.Contains("This casing has already been scanned.", app.Do("screen"));
        app.Do("back");
        Assert.Equal(2, Items(app).Split('\n').Length);
    }

    [Fact]
    public void TheScannedCasingsAreStillThereAfterARestart()
    {
        using var app = ScannedAtPlantNorth("700100002");
        // Start restarts the app on the same data, so the casing can only come from the device's
        // own storage. The dashboard shows after the restart, so Receiving is opened again.
        app.Start();
        OpenAtPlantNorth(app);
        Assert.Contains("700100002 | RT | 295/80R22.5 Tracker TR Trailer | XDA 230", Items(app));
    }

    [Fact]
    public void TheSummaryCountsTheSessionByDocumentAndOpensOne()
    {
        using var app = ScannedAtPlantNorth("700100001", "800100001");
        OpenSummary(app);
        var summary = app.Do("screen");
        // With one casing from each document scanned, the summary reads 2 scanned, 3 not scanned,
        // 6 expected and 1 previously received. Each document row ends with a pair: 2/4 for the
        // work order and 1/2 for the transfer.
        Assert.Contains("Scanned\n  3 label   2\n  4 label   Not scanned\n  5 label   3\n  6 label   Expected\n  7 label   6\n  8 label   Previously received\n  9 label   1", summary);
        Assert.Contains("item    Work order | 7001 | Fleet One | 100501-1 - Fleet One Depot | 01/10/2025 | Local | 2/4", summary);
        Assert.Contains("item    Casing transfer | CT-8001 | From: Store South | To: Plant North | 01/12/2025 | 1/2", summary);

        // Opening the work order lists its casings. The one scanned in this session carries the
        // leading mark and an extra column; the others do not.
        app.Do($"tap {app.N("7001")}");
        Assert.Equal("""
             13 item    <f058>  700100001 | RT | 1 | 295/80R22.5 Roadmax RM Steer | XDA 210 | DOT | 2320 | Times retreaded | 1
             15 item    700100002 | RT | 295/80R22.5 Tracker TR Trailer | XDA 230 | DOT | 1021 | Times retreaded | 2
             16 item    700100003 | RT | 11R22.5 Roadmax RM Drive | XDA 210 | DOT | 2320 | Times retreaded | 0
             18 item    700100000 | RT | 295/80R22.5 Roadmax RM Steer | XDA 210 | DOT | 2320 | Times retreaded | 1
            """, Items(app), ignoreLineEndingDifferences: true);
    }

    [Fact]
    public void TheSessionIsUploadedWithItsReportAndCleared()
    {
        using var app = ScannedAtPlantNorth("700100001", "800100001");
        OpenSummary(app);
        // The report screen opens with the signed-in user's address already entered. The comment
        // is typed into the field found by its placeholder text.
        app.Do($"tap {app.N("<f00c>")}");
        Assert.Contains("entry   [admin@retread.test]", app.Do("screen"));
        app.Do($"type {app.N("Add a comment")} Two casings in");
        app.Do($"tap {app.N("<e20a>")}");
        Assert.Contains("Receive all scanned casings?", app.Do("screen"));
        // Confirming uploads the session and returns to the dashboard. Receiving then shows no
        // items, and rescanning an uploaded casing is refused as received before.
        app.Do($"tap {app.N("OK")}");

        Assert.StartsWith("== DashboardView", app.Do("screen"));
        OpenAtPlantNorth(app);
        Assert.Empty(Items(app));
        app.Do("scan 800100001");
        Assert.Contains("This casing was received before.", app.Do("screen"));
    }

    [Fact]
    public void AReportToAnAddressThatIsNoneIsRefusedBeforeAnythingIsSent()
    {
        // The address field is found by its current value. Appending a word that is not an address
        // makes sending refuse, and after two backs the scanned casing is still listed, so the
        // session was not cleared.
        using var app = ScannedAtPlantNorth("700100001");
        OpenSummary(app);
        app.Do($"tap {app.N("<f00c>")}");
        app.Do($"type {app.N("admin@retread.test")} admin@retread.test, nobody");
        app.Do($"tap {app.N("<e20a>")}");
        Assert.Contains("Enter valid e-mail addresses.", app.Do("screen"));
        app.Do("back");
        app.Do("back");
        Assert.Contains("700100001", Items(app));
    }
}
