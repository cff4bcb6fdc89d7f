using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Tests.Collection;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.MoveCasings;

/// <summary>Moving casings on the Device, as the admin user goes through it at Plant North.</summary>
[Collection("AppData")]
public class MoveCasingsTests
{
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
        app.Do($"tap {app.Do("screen").TrimEnd().Split('\n').Length - 1}");
        app.Tap(action);
    }

    /// <summary>A new export note to the dealer of DOT code AB12, open on its summary.</summary>
    private static void NewExport(AppOnDevice app)
    {
        app.Tap("AddNew");
        app.Tap("CasingsExport");
        app.Tap("button  --");
        app.Do("type 1 AB12");
        app.Tap("Dealer North");
        app.Tap("<f00c>");
    }

    [Fact]
    public void TheSitesOpenNotesAreListedAndNotesAreMadeForAFleetAndForAnExternalDealer()
    {
        using var app = OnMoveCasings();
        Assert.Contains("item    StockToFleet | MC-9001 | 100502-1 - Haulage Two Yard | Date: 03/03/2025 | 1", app.Do("screen"));

        app.Tap("AddNew");
        app.Tap("StockToFleet");
        app.Tap("<f00c>");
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
        Assert.Contains($"StockToFleet | MC-9101 | 100501-1 - Fleet One Depot | Date: {DateTime.Today:d} | 0", list);
        Assert.Contains($"CasingsExport | MC-9102 | AB12 | Date: {DateTime.Today:d} | 0", list);
    }
}
