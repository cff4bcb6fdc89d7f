using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.Collection;

/// <summary>The casing jobs of a work order, as a user does them on the Device.</summary>
[Collection("AppData")]
public class CasingJobTests
{
    /// <summary>On the casings of downloaded request 5001 (casings 100000001-3, not yet scanned).</summary>
    private static AppOnDevice OnCasingList()
    {
        var app = WorkOrderJobTests.OnWorkOrderList();
        app.Tap("| 5001 |");
        return app;
    }

    /// <summary>
    /// Reads the device's saved casings of work order 7001 through the phone's own Run and blocks
    /// on the result, so assertions see what the screens stored.
    /// </summary>
    private static List<WorkOrderCasing> Casings(AppOnDevice app)
        => app.Phone.Run(() => app.Phone.Services.GetRequiredService<IWorkOrderService>().GetLocalCasingsAsync(7001)).Result;

    [Fact]
    public void CasingsAreAddedByScanCheckedEditedDeletedAndSorted()
    {
        using var app = OnCasingList();
        // Five digits fail the length rule, and no item code or size has been picked yet, so the
        // first save shows three errors at once.
        app.Do("scan 12345");
        app.Tap("<f00c>");
        var refused = app.Do("screen");
        Assert.Contains("errBarcodeLength", refused);
        Assert.Contains("errItemcodeRequired", refused);
        Assert.Contains("errTireSizeRequired", refused);
        // An empty barcode trips the required rule in place of the length rule.
        app.Type("Barcode", "");
        Assert.Contains("Barcodeisrequired", app.Do("screen"));

        app.Tap("<f030>");
        Assert.Equal("camera: the camera read it\n", app.Do("camera 300000001"));
        app.Tap("<f030>");
        app.Do("back");
        Assert.Contains("[300000001]", app.Do("screen"));
        app.Pick("Itemcode", "RT - Retread");
        app.Pick("TireSize", "295/80R22.5");
        app.Pick("Brand", "Roadmax");
        app.Pick("Series", "RM Steer");
        app.Type("DOT", "5520");
        // Week 55 does not exist, so the DOT is refused; 0721 below is accepted and saved as week
        // 7 with DOT year id 2.
        Assert.Contains("InvalidWeekAndYear", app.Do("screen"));
        app.Type("DOT", "0721");
        app.Pick("lblRequestedPattern", "XDA");
        app.Pick("Width", "210");
        app.Pick("WheelType", "Drive");
        app.Type("CasingValue", "35.5");
        app.Type("SerialNumber", "SN-1");
        app.Type("VehicleNumberInWord", "TRUCK-9");
        app.Type("TireTag", "TAG-9");
        app.Tap("button  Reject");
        app.Tap("<f00c>");
        Assert.Contains("errRejectCauseRequired", app.Do("screen"));
        app.Pick("lblRejectReason", "2401");
        app.Pick("Grade", "B - Repair first");
        app.Type("Comments", "Cut in the shoulder");
        // N gives the index of the Photo label, and the photo button is the element right after
        // it; the picture count then shows at the index after that.
        var photo = int.Parse(app.N("label   Photo")) + 1;
        Assert.StartsWith("camera: a photo was taken", app.Do($"tap {photo}"));
        Assert.Contains($"{photo + 1} picture", app.Do("screen"));
        app.Tap("DeletePhoto");
        Assert.DoesNotContain("picture", app.Do("screen"));
        app.Do($"tap {photo}");
        app.Tap("<f00c>");
        Assert.Contains("300000001 | RT | 4 | 295/80R22.5 | Roadmax | RM Steer", app.Do("screen"));
        var saved = Casings(app).Single(x => x.Barcode == "300000001");
        // Display names picked on screen are saved as their ids; for example, size 295/80R22.5
        // becomes 11 and reject reason 2401 becomes cause 201.
        Assert.Equal((11, 21, 31, 7, 2L, 1L, 1L, 2), (saved.TireSizeId, saved.TireBrandId, saved.TirePatternId, saved.DotWeek, saved.DotYearId, saved.RequestedPCTPatternId, saved.RequestedPCTWidthId, saved.WheelType));
        Assert.Equal((35.5m, "SN-1", "TRUCK-9", "TAG-9", true, 201, "B", "Cut in the shoulder"), (saved.CasingValue, saved.TireSerialNumber, saved.VehicleNumber, saved.TireTag, saved.IsRejected, saved.RejectCauseId, saved.Grade, saved.Comments));

        // A pre-listed casing is collected by its scan; a barcode another casing holds is refused.
        app.Do("scan 100000002");
        var collected = app.Do("screen");
        // The new casing and the scanned pre-listed one make 2 of the 4 casings collected.
        Assert.Contains("2/4", collected);
        Assert.Contains("<f058> | 100000002 | RT", collected);
        app.Tap("lblAddCasing");
        app.Type("Barcode", "100000003");
        app.Pick("Itemcode", "RT - Retread");
        app.Pick("TireSize", "11R22.5");
        app.Tap("<f00c>");
        // 100000003 belongs to a pre-listed casing, so adding it again as a new casing is refused.
        Assert.Contains("msgCasingWithSameBarcodeExists", app.Do("screen"));
        app.Do("back");
        app.Do("back");
        app.Tap("button  KeepEditing");

        app.Tap("300000001 | RT");
        Assert.Contains("picture", app.Do("screen"));
        app.Type("VehicleNumberInWord", "TRUCK-10");
        app.Tap("<f00c>");
        Assert.Equal("TRUCK-10", Casings(app).Single(x => x.Barcode == "300000001").VehicleNumber);

        // The element after a casing row opens that casing's actions.
        app.Do($"tap {int.Parse(app.N("100000001 | RT")) + 1}");
        app.Tap("DeleteCasing");
        app.Tap("button  Delete");
        Assert.DoesNotContain("100000001", app.Do("screen"));

        app.Tap("<f160>");
        app.Tap("BarcodeDescending");
        // Keeps each casing row, drops the collected mark, and takes the barcode as the last word
        // of the first cell; 100000001 was deleted above, so three rows remain.
        var rows = app.Do("screen").Split('\n').Where(x => x.Contains(" item ")).Select(x => x.Replace("<f058> | ", "").Split('|')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries)[^1]).ToList();
        Assert.Equal(["300000001", "100000003", "100000002"], rows);
    }

    [Fact]
    public void ACasingIsCopiedIntoThreeWithCountingBarcodesAndTheChosenValues()
    {
        using var app = OnCasingList();
        app.Do($"tap {int.Parse(app.N("100000001 | RT")) + 1}");
        app.Tap("button  Copy");
        app.Tap("CopyOptions");
        // Toggles the Brand option, which is why the copies below come out with a null brand while
        // they keep the item code and the size.
        app.Do($"tap {int.Parse(app.N("label   Brand")) + 1}");
        app.Tap("<f00c>");
        app.Type("NumberOfCopies", "3");
        app.Type("FirstBarcode", "100000002");
        app.Tap("<f00c>");
        // The first copy barcode collides with a pre-listed casing, so the copy is refused.
        Assert.Contains("msgCasingWithSameBarcodeExistsCopy", app.Do("screen"));
        app.Do("back");
        app.Type("FirstBarcode", "400000008");
        app.Tap("<f00c>");

        var copies = Casings(app).Where(x => x.Barcode.StartsWith('4')).OrderBy(x => x.Barcode).ToList();
        Assert.Equal(["400000008", "400000009", "400000010"], copies.Select(x => x.Barcode));
        Assert.All(copies, x => Assert.Equal((1L, 11, null), (x.ItemCodeId, x.TireSizeId, x.TireBrandId)));
        Assert.Equal([4, 5, 6], copies.Select(x => (int)x.LineNumber));
    }

    [Fact]
    public void AnAdjustmentCasingIsSavedWithItsClaim()
    {
        using var app = OnCasingList();
        app.Do("scan 300000002");
        app.Pick("Itemcode", "ADJ - Adjustment");
        app.Pick("TireSize", "295/80R22.5");
        app.Tap("CompleteDraftClaim");
        app.Tap("<f00c>");
        Assert.Contains("ManufacturingDealerRequired", app.Do("screen"));
        app.Tap("<f002>");
        app.Tap("AB12 - Dealer North");
        app.Choose("TypeOfAdjustment", "Post cure inflation");
        app.Choose("RetreadBrand", "Retread Brand");
        app.Choose("RetreadPattern", "XDA");
        app.Choose("Width", "210");
        app.Choose("TypeOfFailure", "CasingRelated");
        app.Choose("FailureInformation", "2202");
        // Readings 5 to 8 are checked below as the first and fourth tread readings.
        for (var reading = 1; reading <= 4; reading++)
            app.Type($"RTDReading{reading}", $"{reading + 4}");
        app.Type("LastRetread", "1220");
        app.Type("AdjustmentNotes", "Tread lifted");
        app.Tap("<f00c>");
        // Saving the claim returns to the casing form, not the list.
        Assert.StartsWith("== AddEditCasingView", app.Do("screen"));
        app.Tap("EditDraftClaim");
        var reopened = app.Do("screen");
        // Reopening the draft claim must show every earlier choice still selected.
        foreach (var picker in new[] { "TypeOfAdjustment: Post cure inflation", "RetreadBrand: Retread Brand", "RetreadPattern: XDA", "Width: 210", "TypeOfFailure: CasingRelated", "FailureInformation: 2202" })
            Assert.Contains($"picker  {picker}", reopened);
        app.Tap("<f00c>");
        app.Tap("<f00c>");

        var casing = Casings(app).Single(x => x.Barcode == "300000002");
        var claim = app.Phone.Run(() => app.Phone.Services.GetRequiredService<IMasterDataService>().GetClaimByCasingIdAsync(casing.Id)).Result;
        // Dealer AB12 is stored as id 1, and failure 2202 as category 2 with damage 101.
        Assert.Equal((ItemCodeIds.Adjustment, 1, 1001L, 2, 101), (casing.ItemCodeId, claim.ManufacturingDealerDOTId, claim.AccountLocationId, claim.FailureDamageCategoryId, claim.FailureDamageId));
        // Last retread 1220 splits into week 12 and DOT year id 1.
        Assert.Equal((5m, 8m, 12, 1L, "Tread lifted"), (claim.TreadRemainingReading1, claim.TreadRemainingReading4, claim.LastRetreadedWeekNumber, claim.LastRetreadedDOTYearId, claim.Notes));
        Assert.Equal<(long?, long?, long?)>((1, 1, 1), (claim.PCTBrandId, claim.PCTPatternId, claim.PCTWidthId));
    }

    [Fact]
    public void TheCollectorAndTheCustomerSignOff()
    {
        using var app = OnCasingList();
        app.Tap("lblCustomerSignOff");
        // Signatures are refused while no casing is collected, so one casing is scanned first.
        Assert.Contains("AddCasingsBeforeSignatures", app.Do("screen"));
        app.Do("back");
        app.Do("scan 100000001");

        // Collector and customer use the same steps: a name, a stroke on the pad, and a save.
        foreach (var (button, signee, name) in new[] { ("lblCollectorSignOff", "Collector", "Anna Admin"), ("lblCustomerSignOff", "Customer", "Carl Customer") })
        {
            app.Tap(button);
            app.Type(signee, name);
            app.Tap("pad");
            app.Tap("<f00c>");
        }

        // The signature is stored under the work order id.
        var signature = app.Phone.Run(() => app.Phone.Services.GetRequiredService<IWorkOrderService>().GetSignatureByIdAsync(7001)).Result;
        Assert.Equal(("Anna Admin", "Carl Customer"), (signature.CollectorName, signature.CustomerName));
        Assert.NotEmpty(signature.CollectorSignature);
        Assert.NotEmpty(signature.CustomerSignature);
    }

    [Fact]
    public void ABarcodeUsedElsewhereIsReconciledBeforeTheUpload()
    {
        using var app = OnCasingList();
        app.Do("scan 900000001");
        app.Pick("Itemcode", "RT - Retread");
        app.Pick("TireSize", "11R22.5");
        app.Tap("<f00c>");
        app.Do("back");
        // Opens the actions of request 5001 from the work order list.
        app.Do($"tap {int.Parse(app.N("| 5001 |")) + 1}");
        app.Tap("UploadOnly");
        var duplicates = app.Do("screen");
        Assert.Contains("900000001", duplicates);
        // 900000001 is already held by a casing of work order 4999-1, so the upload first lists
        // it.
        Assert.Contains("Work order: 4999-1", duplicates);
        app.Tap("<f00c>");
        Assert.Contains("DuplicateBarcodeNotReconciled", app.Do("screen"));
        app.Do("back");

        app.Tap("900000001");
        // Enters a replacement barcode in the dialog's entry field; after that the upload goes
        // through.
        app.Do($"type {app.N("entry")} 500000001");
        app.Tap("button  OK");
        app.Tap("<f00c>");
        app.Tap("UncollectedCasingsCollectOption");
        app.Do("wait");

        var uploaded = app.Api.Services.GetRequiredService<CollectionStore>().WorkOrders.Single(x => x.Id == 7001);
        Assert.Contains(uploaded.Casings, x => x.Barcode == "500000001");
        Assert.DoesNotContain("5001", app.Do("screen"));
    }

    [Fact]
    public void ANewTireProductIsRequestedWithTypedNames()
    {
        using var app = OnCasingList();
        // Taps the last button on the casing list, found by the index that starts its line.
        app.Do($"tap {app.Do("screen").Split('\n').Last(x => x.TrimEnd().EndsWith("button")).Trim().Split(' ')[0]}");
        app.Tap("RequestNewTireProduct");
        app.Tap("<f00c>");
        Assert.Contains("TireCategoryRequired", app.Do("screen"));
        app.Pick("TireCategory", "Truck");
        app.Pick("TireSize", "295/80R22.5");
        app.Open("Brand");
        // Typing a name the catalogue lacks offers it as a button, so the request carries a typed
        // brand and series.
        app.Do("type 1 Northway");
        app.Tap("button  Northway");
        app.Open("Series");
        app.Do("type 1 NW Haul");
        app.Tap("button  NW Haul");
        app.Tap("<f030>");
        Assert.Contains("picture", app.Do("screen"));
        app.Tap("<f00c>");
        Assert.Contains("NewTireProductRequestSaveSuccess", app.Do("screen"));
        app.Do("wait");

        var request = app.Api.Services.GetRequiredService<ApiStore>().Sets["newtireproductrequests"].Single();
        // The typed brand gets id 0 because it has no catalogue entry, while the picked size keeps
        // its id 11.
        Assert.Equal(("Truck", 11, "Northway", 0, "NW Haul"), (request["CategoryName"].GetValue<string>(), request["SizeId"].GetValue<int>(), request["BrandName"].GetValue<string>(), request["BrandId"].GetValue<int>(), request["PatternName"].GetValue<string>()));
        Assert.NotEmpty(Convert.FromBase64String(request["PhotoBytes"].GetValue<string>()));
        Assert.StartsWith("== CasingListView", app.Do("screen"));
    }
}

/// <summary>Picks by what the screen shows.</summary>
internal static class PickerExtensions
{
    /// <summary>Opens the picker field below the label (its first button) and taps the item.</summary>
    public static void Pick(this AppOnDevice app, string label, string item)
    {
        app.Open(label);
        app.Tap(item);
    }

    public static void Open(this AppOnDevice app, string label)
    {
        // Skips the screen's heading line; every other line starts with an element index followed
        // by its kind.
        var lines = app.Do("screen").Split('\n').Skip(1).Select(x => x.Trim()).ToList();
        // Takes the first button at or after the first line holding the label; when no line holds
        // it, FindIndex gives -1, Skip treats that as zero, and the first button on the screen is
        // used.
        var field = lines.Skip(lines.FindIndex(x => x.Contains(label))).First(x => x.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[1] == "button");
        app.Do($"tap {field.Split(' ')[0]}");
    }

    /// <summary>Opens the picker titled so and taps the item.</summary>
    public static void Choose(this AppOnDevice app, string title, string item)
    {
        // Picker lines read as the title followed by a colon and the chosen value, so matching the
        // title and colon finds the picker whatever it holds.
        app.Tap($"picker  {title}:");
        app.Tap(item);
    }
}
