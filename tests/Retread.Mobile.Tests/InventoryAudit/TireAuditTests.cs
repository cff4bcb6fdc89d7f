/*
 * Works the tire audits through the screen harness as admin. A new casing audit is scanned,
 * corrected and reviewed, and the open finished-goods audit is scanned, fed from a scan file and
 * reviewed. Each screen is read back as text, and taps use the line number N returns for a text.
 * Both tests end by completing their audit, so the list they return to is checked too.
 */
using Retread.Mobile.Tests.Navigation;

namespace Retread.Mobile.Tests.InventoryAudit;

/// <summary>
/// The casing and finished-goods audits on the Device, as the seed's admin works them at Plant
/// North (stock in the seed's "TireAudit"; a finished-goods audit, reference 1001, is open).
/// </summary>
[Collection("AppData")]
public class TireAuditTests
{
    [Fact]
    public void CasingsAreScannedErrorsShownAndResolvedOneRemovedThenReviewedAndTheAuditCompleted()
    {
        using var app = OpenAudits();
        app.Do($"tap {app.N("NewAudit")}");
        app.Do($"tap {app.N("CasingAudit")}");
        // The six scans mix a good casing, the shared barcode, a finished good, a Plant East
        // casing, a repeat of the first and an unknown code. The four refused scans show as
        // errors, and the Plant East casing joins the list.
        foreach (var barcode in new[] { "900100001", "900100009", "910100001", "900100006", "900100001", "123" })
            app.Do($"scan {barcode}");
        var list = app.Do("screen");
        Assert.Contains("AuditErrors (4)", list);
        Assert.Contains("<f06a> | 123 | Barcode not found. | <f00d>", list);
        Assert.Contains("<f06a> | 900100001 | This casing has already been scanned. | <f00d>", list);
        Assert.Contains("<f06a> | 910100001 | InvalidCasingStatus | <f00d>", list);
        Assert.Contains("900100006 | RT | 002 | 295/80R22.5 | (A) | Roadmax | RM Steer", list);

        // Tapping the not-found error and resolving the duplicate with the Haulage Two Yard casing
        // leaves two errors. 900100009 now appears as a scanned row.
        app.Do($"tap {app.N("123")}");
        app.Do($"tap {app.N("lblResolve")}");
        app.Do($"tap {app.N("Haulage Two Yard")}");
        list = app.Do("screen");
        Assert.Contains("AuditErrors (2)", list);
        Assert.Contains("900100009 | RT | 003 | 295/80R22.5 | (A)", list);
        // The control one line under the 900100006 row opens its actions, and Remove takes the
        // added casing out of the audit.
        app.Do($"tap {int.Parse(app.N("900100006")) + 1}");
        app.Do($"tap {app.N("Remove")}");
        Assert.DoesNotContain("900100006", app.Do("screen"));

        app.Do($"tap {app.N("<f141>")}");
        app.Do($"tap {app.N("Review")}");
        var review = app.Do("screen");
        // The four screen lines after the first six are the summary labels. Their text after each
        // label marker is joined so the counts read as one string: 2 scanned and 3 not, of the
        // plant's five.
        Assert.Contains("Scanned | 2 | Not scanned | 3", string.Join(" | ", review.Split('\n').Skip(6).Take(4).Select(x => x.Split("label", 2)[1].Trim())));
        // Per size and grade, variance is scanned minus total: 2 of 4 gives -2, and 0 of 1 gives
        // -1.
        Assert.Contains("295/80R22.5 | (A) | RT | Scanned | 2 | Total | 4 | Variance | -2", review);
        Assert.Contains("295/80R22.5 | (B) | RT | Scanned | 0 | Total | 1 | Variance | -1", review);
        app.Do($"tap {app.N("(A) | RT")}");
        // Only the group's unscanned tires are listed, each with its work order, requested
        // collection date and customer.
        app.Do($"tap {app.N("button  Not scanned")}");
        var detail = app.Do("screen");
        Assert.Contains("<f06a> | 900100002 | Not scanned | 7101-2 | lblRequestedCollectionDate | 2/1/2025 | Fleet One", detail);
        Assert.DoesNotContain("Haulage Two", detail);
        app.Do("back");
        // Completing returns to the active audit list, where the casing audit no longer appears.
        app.Do($"tap {app.N("<f00c>")}");
        app.Do($"tap {app.N("Yes")}");
        Assert.StartsWith("== ActiveAuditListView", app.Do("screen"));
        Assert.DoesNotContain("CasingAudit", app.Do("screen"));
    }

    [Fact]
    public void FinishedGoodsAreScannedAndImportedFromAScanFileThenReviewedAndTheAuditCompleted()
    {
        using var app = OpenAudits();
        app.Do($"tap {app.N("Reference#: 1001")}");
        // A finished good is taken, while a casing scanned into a finished-goods audit is refused
        // with its own error.
        app.Do("scan 910100001");
        app.Do("scan 900100001");
        Assert.Contains("<f06a> | 900100001 | InvalidCasingForFinishedGoodsAudit | <f00d>", app.Do("screen"));

        app.Do($"tap {app.N("<f141>")}");
        app.Do($"tap {app.N("ImportInventoryData")}");
        // Confirming the import with no file chosen shows NoFilesSelected. After OK, the file line
        // holding | 2 is picked and imported, adding 910100002 and 910100003.
        app.Do($"tap {app.N("<f00c>")}");
        Assert.Contains("NoFilesSelected", app.Do("screen"));
        app.Do($"tap {app.N("OK")}");
        app.Do($"tap {app.N("| 2")}");
        app.Do($"tap {app.N("<f00c>")}");
        var list = app.Do("screen");
        Assert.Contains("910100003 | A | RT | 003 | 295/80R22.5 | Roadmax | RM Steer | XDA | 210", list);
        Assert.Contains("910100002 | A | RT | 002", list);

        app.Do($"tap {app.N("<f141>")}");
        app.Do($"tap {app.N("Review")}");
        // The one scanned and two imported finished goods make up the group's total of 3, so the
        // variance is 0.
        Assert.Contains("RT-XDA | RT | 295/80R22.5 | XDA | (A) | Scanned | 3 | Total | 3 | Variance | 0", app.Do("screen"));
        app.Do($"tap {app.N("RT-XDA")}");
        // The group's detail shows each tire with its customer, its location and the user who
        // counted it.
        Assert.Contains("910100002 | Fleet One | 100501-1 - Fleet One Depot | admin", app.Do("screen"));
        app.Do("back");
        app.Do($"tap {app.N("<f00c>")}");
        app.Do($"tap {app.N("Yes")}");
        Assert.Contains("NoAuditLabel", app.Do("screen"));
    }

    private static AppOnDevice OpenAudits()
    {
        var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        app.Do($"tap {app.N("InventoryAudit")}");
        return app;
    }
}
