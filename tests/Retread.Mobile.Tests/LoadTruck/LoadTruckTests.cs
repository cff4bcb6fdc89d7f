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
        app.Do($"tap {app.Do("screen").TrimEnd().Split('\n').Length - 1}");
        app.Do($"tap {app.N(action)}");
    }

    private static string[] Barcodes(string screen) => Regex.Matches(screen, @"\b3\d{8}\b").Select(x => x.Value).ToArray();

    [Fact]
    public void ServerNotesComeDownAndCasingsAreScannedOntoThemDuplicatesResolvedAndSorted()
    {
        using var app = OnLoadTruck();
        app.Do("scan 300000003");
        var note = app.Do("screen");
        Assert.StartsWith("== LoadTruckPlantToPlantTransferSummaryView", note);
        Assert.Contains("<f058> | 300000003", note);

        app.Do("back");
        Options(app, "Refresh");
        Assert.Contains("DN-8001 | Fleet One | 100501-1 - Fleet One Depot", app.Do("screen"));
        app.Do($"tap {app.N("DN-8001")}");
        app.Do("scan 300000011");
        app.Do("scan 300000019");
        Assert.Contains("300000019 | MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire | lblResolve", app.Do("screen"));
        app.Do($"tap {app.N("lblResolve")}");
        app.Do($"tap {app.N("100501-1 - Fleet One Depot | 5001 - 003")}");
        Assert.Contains("2/4", app.Do("screen"));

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
        foreach (var barcode in new[] { "999", "300000021", "300000012", "300000003" })
            app.Do($"scan {barcode}");

        var screen = app.Do("screen");
        Assert.Contains("LoadTruckError (4)", screen);
        Assert.Contains("999 | BarCodeNotFound", screen);
        Assert.Contains("300000021 | WrongSite: Plant East", screen);
        Assert.Contains("300000012 | CasingNotPartOfFleet", screen);
        Assert.Contains("300000003 | msgCasingIsInTransferDN", screen);

        app.Do($"tap {app.N("999 | BarCodeNotFound")}");
        Assert.StartsWith("== alert: LoadTruckError", app.Do("screen"));
        app.Do("tap 2");
        Assert.DoesNotContain("999", app.Do("screen"));
        Assert.Contains("LoadTruckError (3)", app.Do("screen"));
    }
}
