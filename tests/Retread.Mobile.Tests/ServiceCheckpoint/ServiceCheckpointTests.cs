using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.ServiceCheckpoint;

/// <summary>The service checkpoint as a user goes through it on the Device, from the dashboard.</summary>
[Collection("AppData")]
public class ServiceCheckpointTests
{
    /// <summary>The seed user signed in, on the service checkpoint; the shop printer (id 1) is a
    /// listener on a port of this machine.</summary>
    static AppOnDevice Open(out TcpListener printer)
    {
        var app = new AppOnDevice();
        printer = new TcpListener(IPAddress.Loopback, 0);
        printer.Start();
        var address = $"127.0.0.1:{((IPEndPoint)printer.LocalEndpoint).Port}";
        app.Api.Services.GetRequiredService<ApiStore>().Update("retreadshopprinters", 1, x => x["IPAddress"] = address);
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        app.Do($"tap {app.N("ServiceCheckpoint")}");
        return app;
    }

    static async Task<string> Label(TcpListener printer)
    {
        using var client = await printer.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10));
        return await new StreamReader(client.GetStream(), Encoding.UTF8).ReadToEndAsync();
    }

    static Task ChoosePrinter(AppOnDevice app) => app.Phone.Services.GetRequiredService<IUserSettingsService>()
        .SetDefaultPrinterSettingAsync(app.Phone.Services.GetRequiredService<IUserSessionService>().CurrentUserContext.User.Id, 1, 1);

    static void Other(AppOnDevice app, string action)
    {
        app.Do($"tap {app.N("Other")}");
        app.Do($"tap {app.N(action)}");
    }

    [Fact]
    public void AScannedCasingOpensItsSummaryADuplicateBarcodeAsksWhichAndAnUnknownOneIsReported()
    {
        using var app = Open(out _);
        app.Do("scan 123");
        Assert.Contains("BarcodeNotFoundMessage Barcode: 123", app.Do("screen"));
        app.Do("back");

        app.Do("scan 700002");
        Assert.StartsWith("== ServiceCheckpointDuplicateBarcodeView", app.Do("screen"));
        app.Do($"tap {app.N("Haulage Two Yard")}");
        Assert.Contains("100502-1 - Haulage Two Yard", app.Do("screen"));
        app.Do("back");

        app.Do("scan 700004");
        Assert.Matches("1 label   000700004\n.*\n  3 label   100501-1 - Fleet One Depot", app.Do("screen"));
    }

    [Fact]
    public async Task APassedCasingIsRecordedAndItsServiceLabelPrintsWhenTheUserAsks()
    {
        using var app = Open(out var printer);
        await ChoosePrinter(app);
        app.Do("scan 700005");
        Assert.Contains("item    Buffing | 1", app.Do("screen"));

        app.Do($"tap {app.N("Pass")}");
        Assert.StartsWith("== alert: PrintLabel ==\n  1 label   DoYouWantToPrintALabel", app.Do("screen"));
        var label = Label(printer);
        Assert.False(label.IsCompleted);
        app.Do($"tap {app.N("button  Print")}");
        Assert.Contains("^FD700005^FS", await label);
        Assert.Contains("^FDBuffing: 1^FS", await label);
        app.Do("wait");
        Assert.StartsWith("== ServiceCheckpointListView", app.Do("screen"));

        // The server holds the casing as passed: passing it again is refused.
        app.Do("scan 700005");
        app.Do($"tap {app.N("Pass")}");
        Assert.Contains("alert: Error", app.Do("screen"));
    }

    [Fact]
    public async Task ACasingFailsUnderItsNrtRuleGoesToPlantIsResetAndGetsNewDetails()
    {
        using var app = Open(out _);
        app.Do("scan 700004");
        Other(app, "Fail");
        Assert.Contains("label   Scrap at retreader", app.Do("screen"));
        app.Do($"tap {app.N("Save")}");
        Assert.Contains("RejectCauserequired", app.Do("screen"));
        app.Do("back");
        app.Do($"tap {app.N("--")}");
        app.Do($"tap {app.N("button")}");
        app.Do($"tap {app.N("Apply")}");
        app.Do($"tap {app.N("Save")}");
        app.Do($"tap {app.N("No")}");
        Assert.StartsWith("== ServiceCheckpointListView", app.Do("screen"));
        var failed = (await app.Phone.Services.GetRequiredService<IServiceCheckpointService>().LookupBarcodeAsync("700004", 1)).Data.Casing;
        Assert.Equal((CasingStatusIds.Scrapped, 201, 2), (failed.StatusId, failed.RejectCauseId, failed.ScrapRuleId));

        app.Do("scan 700002");
        app.Do($"tap {app.N("Fleet One Depot")}");
        Other(app, "SendToPlant");
        app.Do($"tap {app.N("button  Confirm")}");
        Assert.StartsWith("== ServiceCheckpointListView", app.Do("screen"));

        app.Do("scan 700005");
        Other(app, "BarcodeReset");
        app.Do($"tap {app.N("button  Confirm")}");
        app.Do("wait");
        Assert.Contains("AddServiceToStart", app.Do("screen"));

        Other(app, "EditCasingDetails");
        app.Do($"type {app.N("[1220]")} 9920");
        app.Do($"tap {app.N("Save")}");
        Assert.Contains("DotAgeIncorrect", app.Do("screen"));
        app.Do("back");
        app.Do($"type {app.N("[9920]")} 0521");
        app.Do($"type {app.N("[SVC]")} RT");
        app.Do($"tap {app.N("Save")}");
        Assert.Matches("2 label   RT\n(.*\n)*.*label   0521", app.Do("screen"));
    }

    static void AddService(AppOnDevice app, int option, string quantity)
    {
        app.Do($"tap {app.N("AddService")}");
        app.Do("tap 3");
        app.Do($"tap {option}");
        app.Do($"tap {app.N("Apply")}");
        app.Do($"type {app.N("entry")} {quantity}");
        app.Do($"tap {app.N("<f00c>")}");
    }

    [Fact]
    public void ServicesAreAddedWithQuantitiesEditedAndRemovedAndAZeroQuantityIsRefused()
    {
        using var app = Open(out _);
        app.Do("scan 700001");
        AddService(app, 3, "0");
        Assert.Contains("label   errLifeInvalid", app.Do("screen"));
        app.Do($"type {app.N("entry")} 2");
        app.Do($"tap {app.N("<f00c>")}");
        AddService(app, 6, "3");
        app.Do($"tap {app.N("Buffing")}");
        app.Do($"type {app.N("entry")} 4");
        app.Do($"tap {app.N("<f00c>")}");
        Assert.Contains("13 item    Buffing | 4\n 14 button  <f142>\n 15 item    Valve stem | 3", app.Do("screen"));

        app.Do("tap 16");
        app.Do($"tap {app.N("Remove")}");
        app.Do($"tap {app.N("Yes")}");
        Assert.DoesNotContain("Valve stem", app.Do("screen"));
    }

    [Fact]
    public async Task TheChosenPrinterAndAutoPrintAreKeptOverARestartAndAutoPrintPrintsWithoutAsking()
    {
        using var app = Open(out var printer);
        app.Do("tap 3");
        app.Do($"tap {app.N("PrinterSettings")}");
        app.Do("tap 5");
        app.Do("tap 3");
        app.Do($"tap {app.N("Apply")}");
        app.Do("tap 3");

        app.Start();
        app.Do($"tap {app.N("ServiceCheckpoint")}");
        app.Do("tap 3");
        app.Do($"tap {app.N("PrinterSettings")}");
        Assert.EndsWith("3 switch  on\n  4 label   SelectPrinter\n  5 button  Label printer 1\n", app.Do("screen"));
        app.Do("back");
        app.Do("scan 700005");
        var label = Label(printer);
        app.Do($"tap {app.N("Pass")}");
        Assert.Contains("^FDBuffing: 1^FS", await label);
    }

    [Fact]
    public async Task NoNrtRuleNoFailAndAPrinterNotChosenOrNotReachedIsReported()
    {
        using var app = Open(out var printer);
        app.Api.Services.GetRequiredService<ApiStore>().Update("accounts", 502, x => x.Remove("ScrappingRuleId"));
        app.Do("scan 700005");
        Other(app, "Fail");
        Assert.DoesNotContain("Scrap at", app.Do("screen"));
        app.Do($"tap {app.N("Save")}");
        Assert.Contains("ScrapRuleRequired", app.Do("screen"));
        app.Do("back");
        app.Do("back");

        app.Do($"tap {app.N("Pass")}");
        app.Do($"tap {app.N("button  Print")}");
        Assert.Contains("PrinterNotSelected", app.Do("screen"));
        app.Do("back");
        app.Do("wait");

        printer.Stop();
        await ChoosePrinter(app);
        app.Do("scan 700004");
        app.Do($"tap {app.N("Pass")}");
        app.Do($"tap {app.N("button  Print")}");
        Assert.Contains("PrinterConnectIssue", app.Do("screen"));
    }
}
