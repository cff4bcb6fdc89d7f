/*
 * Runs the pending NRT review screens through AppOnDevice; each test starts a fresh app and API on
 * its own data folder, signs in as admin and opens the Plant North review list through Reviews.
 * Steps are text commands to the device, and the screen dump is read back to check alerts, rows
 * and views. Header reads the stored review straight from the app's IPendingNRTService to confirm
 * what the screens saved. In the seed, 400000001 is on review 800001 and 400000003 is at Fleet One
 * Yard.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Collection;
using Retread.Mobile.Tests.Navigation;

namespace Retread.Mobile.Tests.PendingNRT;

/// <summary>The pending NRT reviews on the Device, as a user goes through them (seed: review 800001 of Fleet One Depot).</summary>
[Collection("AppData")]
public class PendingNRTTests
{
    /// <summary>The admin signed in, on the reviews of Plant North.</summary>
    private static AppOnDevice Reviews()
    {
        var app = new AppOnDevice();
        // type picks a field by its number in the screen dump.
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Tap("Log in");
        app.Tap("PendingNRTReview");
        app.Tap("Plant North");
        return app;
    }

    private static PendingNRTHeader Header(AppOnDevice app, long id)
        => app.Phone.Run(() => app.Phone.Services.GetRequiredService<IPendingNRTService>().GetPendingNRTHeaderByIdAsync(id)).Result;

    /// <summary>Taps the options button of the row that shows the text.</summary>
    private static void Options(AppOnDevice app, string row)
    {
        // Skip(1) drops the dump's title line; the search starts at the first line holding the row
        // text and takes the first line from there ending in the options glyph, whose leading
        // number is tapped.
        var lines = app.Do("screen").Split('\n').Skip(1).Select(x => x.Trim()).ToList();
        app.Do($"tap {lines.Skip(lines.FindIndex(x => x.Contains(row))).First(x => x.EndsWith("<f142>")).Split(' ')[0]}");
    }

    /// <summary>Back on a review with casings: its question (shown), confirmed, then the reviews of Plant North again.</summary>
    private static string LeaveReview(AppOnDevice app)
    {
        // Going back from a review that holds casings asks a question before leaving; the dump
        // taken before Confirm is returned so callers can check its title.
        app.Do("back");
        var question = app.Do("screen");
        app.Tap("Confirm");
        app.Tap("PendingNRTReview");
        app.Tap("Plant North");
        return question;
    }

    /// <summary>The manual barcode entry opened from the list options, then cancelled: scans go on being taken.</summary>
    private static void ManualEntryCancelled(AppOnDevice app)
    {
        // Cancelling must leave scanning working, which the scans that follow in callers rely on.
        app.Tap("<f141>");
        app.Tap("ManuallyEnterBarcode");
        app.Tap("Cancel");
    }

    [Fact]
    public void AnOpenReviewIsPickedOrOneIsStartedByScanningACasingOfItsLocation()
    {
        using var app = Reviews();
        app.Tap("100501-1 - Fleet One Depot");
        Assert.Contains("item    400000001 | 295/80R22.5 Roadmax RM Steer | Disposition | Scrap | 001", app.Do("screen"));
        app.Do("scan 400000003");
        // 400000003 belongs to Fleet One Yard, so it cannot join the Fleet One Depot review.
        Assert.StartsWith("== alert: WrongAccountLocation ==\n  1 label   BarcodeCannotBeAdded Barcode: 400000003 Account: Fleet One Location: Fleet One Yard", app.Do("screen"));
        app.Tap("OK");
        LeaveReview(app);

        // Scanned on the list instead, with ThisLocation chosen, the same casing starts a new
        // review, 100501-2, for its own location.
        app.Do("scan 400000003");
        app.Tap("ThisLocation");
        app.Pick("Disposition", "Return to customer");
        app.Tap("<f00c>");
        var screen = app.Do("screen");
        Assert.Contains("100501-2 - Fleet One Yard", screen);
        Assert.Contains("item    400000003 | 295/80R22.5 Roadmax RM Steer | Disposition | Return to customer | 001", screen);
    }

    [Fact]
    public void CasingsAreScannedWithADispositionAndClaimRemovedAndTheReviewDeleted()
    {
        using var app = Reviews();
        app.Tap("100501-1 - Fleet One Depot");
        ManualEntryCancelled(app);
        app.Do("scan 400000002");
        app.Type("VehicleNumberInWord", "TRK-9");
        app.Pick("Disposition", "Adjustment");
        app.Tap("<f002>");
        app.Tap("AB12 - Dealer North");
        app.Choose("TypeOfAdjustment", "Post cure inflation");
        app.Choose("TypeOfFailure", "CasingRelated");
        app.Choose("FailureInformation", "2202");
        // Readings 1 to 4 receive the values 5 to 8.
        for (var reading = 1; reading <= 4; reading++)
            app.Type($"RTDReading{reading}", $"{reading + 4}");
        app.Type("LastRetread", "1220");
        // The first save ends the adjustment claim and returns to the casing details; the second
        // saves the casing to the review.
        app.Tap("<f00c>");
        Assert.StartsWith("== PendingNRTCasingDetailsView", app.Do("screen"));
        app.Tap("<f00c>");
        Assert.Contains("item    400000002 | 295/80R22.5 Roadmax RM Steer | Disposition | Adjustment | 002", app.Do("screen"));

        Options(app, "400000001");
        app.Tap("Remove");
        app.Tap("Yes");
        Assert.DoesNotContain("400000001", app.Do("screen"));
        // After the removal the stored review holds only the scanned casing, with the vehicle
        // number and the dealer chosen on the claim form.
        var detail = Header(app, 800001).Details.Single();
        Assert.Equal(("400000002", 6, "TRK-9", 1), (detail.Casing.Barcode, detail.DispositionId, detail.Casing.VehicleNumber, detail.Claim.ManufacturingDealerDOTId));
        app.Tap("<f141>");
        app.Tap("CompleteReview");
        var counts = app.Do("screen");
        // With 400000001 removed, its Scrap disposition no longer appears in the counts.
        Assert.Contains("label   Adjustment: 1", counts);
        Assert.DoesNotContain("Scrap", counts);

        app.Do("back");
        // The review is not completed, so leaving asks about an incomplete review; it is then
        // deleted from the list and from the store.
        Assert.StartsWith("== alert: PendingNRTReviewIncomplete ==", LeaveReview(app));
        Options(app, "Fleet One Depot");
        app.Tap("Delete");
        app.Tap("Yes");
        Assert.DoesNotContain("Fleet One Depot", app.Do("screen"));
        Assert.Null(Header(app, 800001));
    }

    [Fact]
    public void ACompletedReviewIsRecordedAndLeavesTheList()
    {
        using var app = Reviews();
        app.Tap("100501-1 - Fleet One Depot");
        app.Tap("<f141>");
        app.Tap("CompleteReview");
        Assert.Contains("label   Scrap: 1", app.Do("screen"));
        // The first CompleteReview shows the counts; the second, confirmed with Yes, completes the
        // review, returns to the dashboard and records the signed-in user.
        app.Tap("CompleteReview");
        app.Tap("Yes");
        Assert.StartsWith("== DashboardView", app.Do("screen"));
        Assert.Equal("admin", Header(app, 800001).CompletedBy);

        app.Tap("PendingNRTReview");
        app.Tap("Plant North");
        Assert.StartsWith("== PendingNRTSummaryView: ReviewSummary ==", app.Do("screen"));
        Assert.DoesNotContain("Fleet One Depot", app.Do("screen"));
    }

    /// <summary>What a scan on the review list refuses, and the casing form's required disposition.</summary>
    [Fact]
    public void ScansThatCannotStartAReviewAreRefusedWithTheirReason()
    {
        using var app = Reviews();
        ManualEntryCancelled(app);
        // Each refused barcode raises its own alert, dismissed with OK before the next scan.
        foreach (var (barcode, title) in new[] { ("499999999", "InvalidBarcode"), ("400000005", "InvalidCasingStatus") })
        {
            app.Do($"scan {barcode}");
            Assert.Contains($"== alert: {title} ==", app.Do("screen"));
            app.Tap("OK");
        }

        app.Do("scan 400000001");
        // A casing already on an open review offers to open that review rather than start another.
        Assert.Contains("CasingExistsOnOpenPendingReview", app.Do("screen"));
        app.Tap("OpenReview");
        Assert.StartsWith("== PendingNRTSummaryView", app.Do("screen"));
        LeaveReview(app);

        app.Do("scan 400000002");
        app.Tap("ThisLocation");
        // Fleet One Depot already has a review in progress, so this choice is refused; 400000004
        // is refused with AllLocations but accepted with ThisLocation below.
        Assert.Contains("PendingReviewAlreadyInProgressFor Fleet One, Fleet One Depot", app.Do("screen"));
        app.Tap("Cancel");

        app.Do("scan 400000004");
        app.Tap("AllLocations");
        Assert.Contains("PendingReviewAlreadyInProgressFor Fleet One, Fleet One Depot", app.Do("screen"));
        app.Tap("Cancel");

        app.Do("scan 400000004");
        app.Tap("ThisLocation");
        // Saving the new casing without a disposition is refused.
        app.Tap("<f00c>");
        Assert.Contains("DispositionRequired", app.Do("screen"));
    }
}
