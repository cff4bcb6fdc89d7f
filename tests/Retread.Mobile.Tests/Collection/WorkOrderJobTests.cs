using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.Collection;

/// <summary>The work-order jobs of the collection module, as a user does them on the Device.</summary>
[Collection("AppData")]
public class WorkOrderJobTests
{
    /// <summary>Signed in as admin (site 1), on the work order list.</summary>
    private static AppOnDevice OnWorkOrderList()
    {
        var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        app.Do($"tap {app.N("Collection")}");
        return app;
    }

    private static void Download(AppOnDevice app)
    {
        app.Do($"tap {app.Do("screen").Split('\n').Last(x => x.TrimEnd().EndsWith("button")).Trim().Split(' ')[0]}");
        app.Do($"tap {app.N("DownloadCollectionRequests")}");
        app.Do("wait");
    }

    [Fact]
    public void TheSitesCollectionRequestsComeDownWithTheirCasingCounts()
    {
        using var app = OnWorkOrderList();
        Assert.Contains("AddWorkOrderToBegin", app.Do("screen"));

        Download(app);

        var screen = app.Do("screen");
        Assert.Contains("item    WorkOrder | 5001 | Fleet One | 100501-1 - Fleet One Depot | ReqDelivery | 02/01/2025 | Local | 0/3", screen);
        Assert.Contains("item    WorkOrder | 5002 | Haulage Two | 100502-1 - Haulage Two Yard | National | 0/1", screen);
        Assert.DoesNotContain("5003", screen);
    }
}
