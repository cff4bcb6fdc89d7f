/*
 * Drives the service checkpoint from the dashboard through AppOnDevice. A TcpListener on a
 * loopback port acts as the shop printer, so printed labels can be read as ZPL text. Open points
 * printer 1 at that listener in the ApiStore, signs in and opens the checkpoint. T resolves
 * message keys to the shown text, so buttons and messages are found by key rather than by fixed
 * wording. Tap, Other and Pick compose screen commands that are each resolved against the screen
 * the previous one left, so their order matters.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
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
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint, so no
        // fixed port is needed.
        printer = new TcpListener(IPAddress.Loopback, 0);
        printer.Start();
        var address = $"127.0.0.1:{((IPEndPoint)printer.LocalEndpoint).Port}";
        // Only printer 1 is redirected to the listener. ChoosePrinter selects that same printer
        // id.
        app.Api.Services.GetRequiredService<ApiStore>().Update("retreadshopprinters", 1, x => x["IPAddress"] = address);
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        Tap(app, MessageKeys.ServiceCheckpoint);
        return app;
    }

    /// <summary>
    /// Resolves a message key to its current localized text through the phone's localization
    /// manager.
    /// </summary>
    static string T(AppOnDevice app, string key) => app.Phone.Services.GetRequiredService<ILocalizationManager>().GetString(key);

    /// <summary>Taps the button of that text.</summary>
    static void Tap(AppOnDevice app, string key) => app.Do($"tap {app.N($"button  {T(app, key)}")}");

    /// <summary>
    /// Secondary actions sit behind the Other button, which must be tapped first.
    /// </summary>
    static void Other(AppOnDevice app, string action)
    {
        Tap(app, MessageKeys.Other);
        Tap(app, action);
    }

    static void Pick(AppOnDevice app, string option)
    {
        // The tap goes to the row just before the option's text, then Apply confirms the choice.
        app.Do($"tap {int.Parse(app.N(option)) - 1}");
        Tap(app, "Apply");
    }

    /// <summary>
    /// Sets printer id 1 as the default for the current user's id. This needs a signed-in session.
    /// </summary>
    static Task ChoosePrinter(AppOnDevice app) => app.Phone.Services.GetRequiredService<IUserSettingsService>()
        .SetDefaultPrinterSettingAsync(app.Phone.Services.GetRequiredService<IUserSessionService>().CurrentUserContext.User.Id, 1, 1);

    static async Task<string> Label(TcpListener printer)
    {
        // Accepts one connection, waiting at most ten seconds, and reads until the client closes
        // it, so the whole label arrives as one string.
        using var client = await printer.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10));
        return await new StreamReader(client.GetStream(), Encoding.UTF8).ReadToEndAsync();
    }

    [Fact]
    public void AScannedCasingOpensItsSummaryADuplicateBarcodeAsksWhichAndAnUnknownOneIsReported()
    {
        using var app = Open(out _);
        app.Do("scan 123");
        // An unknown barcode shows the not-found text followed by the barcode. Back dismisses the
        // message.
        Assert.Contains($"{T(app, MessageKeys.BarcodeNotFoundMessage)} {T(app, MessageKeys.Barcode)}: 123", app.Do("screen"));
        app.Do("back");

        // Barcode 700002 matches casings at more than one location, so a chooser appears. Picking
        // a location opens that casing's summary.
        app.Do("scan 700002");
        Assert.StartsWith("== ServiceCheckpointDuplicateBarcodeView", app.Do("screen"));
        app.Do($"tap {app.N("Haulage Two Yard")}");
        Assert.Contains("100502-1 - Haulage Two Yard", app.Do("screen"));
        app.Do("back");

        app.Do("scan 700004");
        // The scanned 700004 is shown zero-padded to nine digits, with its account location two
        // rows below.
        Assert.Matches("1 label   000700004\n.*\n  3 label   100501-1 - Fleet One Depot", app.Do("screen"));
    }

    [Fact]
    public void ServicesAreAddedWithQuantitiesEditedAndRemovedAndAZeroQuantityIsRefused()
    {
        using var app = Open(out _);
        app.Do("scan 700001");
        // Buffing is first entered as 0 to see it refused, then corrected to 2. Valve stem is
        // accepted at 3.
        foreach (var (service, quantity) in new[] { ("Buffing", "0"), ("Valve stem", "3") })
        {
            Tap(app, MessageKeys.AddService);
            app.Do("tap 3");
            Pick(app, service);
            app.Do($"type {app.N("entry")} {quantity}");
            app.Do($"tap {app.N("<f00c>")}");
            if (quantity == "0")
            {
                Assert.Contains(T(app, MessageKeys.MustBeGreaterThanZero), app.Do("screen"));
                app.Do($"type {app.N("entry")} 2");
                app.Do($"tap {app.N("<f00c>")}");
            }
        }

        // Tapping a service row reopens its quantity for editing, and Buffing changes from 2 to 4.
        // Each row can be swiped, and a separate control sits between the two rows.
        app.Do($"tap {app.N("Buffing")}");
        app.Do($"type {app.N("entry")} 4");
        app.Do($"tap {app.N("<f00c>")}");
        Assert.Contains("13 item    Buffing | 4  (swipe)\n 14 button  <f142>\n 15 item    Valve stem | 3  (swipe)", app.Do("screen"));

        // The tap goes to the row after Valve stem's, which leads to Remove. Yes confirms the
        // removal.
        app.Do("tap 16");
        Tap(app, MessageKeys.Remove);
        Tap(app, MessageKeys.Yes);
        Assert.DoesNotContain("Valve stem", app.Do("screen"));

        // The row's own delete lies under it until it is swiped open.
        app.Do("swipe 13");
        app.Do($"tap {app.N("<f2ed>")}");
        Tap(app, MessageKeys.Yes);
        Assert.DoesNotContain("Buffing", app.Do("screen"));
    }

    [Fact]
    public async Task APassedCasingIsRecordedAndItsServiceLabelPrintsWhenTheUserAsks()
    {
        using var app = Open(out var printer);
        await ChoosePrinter(app);
        app.Do("scan 700005");
        // Casing 700005 comes with one Buffing already on it, and that service later appears on
        // the label.
        Assert.Contains("item    Buffing | 1", app.Do("screen"));

        Tap(app, MessageKeys.Pass);
        Assert.Contains(T(app, MessageKeys.DoYouWantToPrintALabel), app.Do("screen"));
        // Accepting starts before Print is tapped. The label must not have arrived yet, which
        // shows nothing prints until the user chooses Print.
        var label = Label(printer);
        Assert.False(label.IsCompleted);
        Tap(app, MessageKeys.Print);
        // Awaiting the finished task again returns the same text, so all three checks read one
        // label.
        Assert.Contains("^FD700005^FS", await label);
        Assert.Contains("^FDPlant North^FS", await label);
        Assert.Contains("^FDBuffing: 1^FS", await label);
        // wait lets the app finish after printing before the list screen is checked.
        app.Do("wait");
        Assert.StartsWith("== ServiceCheckpointListView", app.Do("screen"));

        // The server holds the casing as passed: passing it again is refused.
        app.Do("scan 700005");
        Tap(app, MessageKeys.Pass);
        Assert.Contains($"alert: {T(app, MessageKeys.Error)}", app.Do("screen"));
    }

    [Fact]
    public async Task ACasingFailsUnderItsNrtRuleGoesToPlantIsResetAndGetsNewDetails()
    {
        using var app = Open(out _);
        app.Do("scan 700004");
        Other(app, MessageKeys.Fail);
        // Fail shows the scrap place taken from the account's NRT rule. Saving without a reject
        // cause is refused.
        Assert.Contains("label   Scrap at retreader", app.Do("screen"));
        Tap(app, "Save");
        Assert.Contains(T(app, MessageKeys.RejectCauserequired), app.Do("screen"));
        app.Do("back");
        // The reject cause is the field showing --. Picking 2401, saving and answering No to the
        // follow-up question returns to the list.
        app.Do($"tap {app.N("--")}");
        Pick(app, "2401");
        Tap(app, "Save");
        Tap(app, MessageKeys.No);
        Assert.StartsWith("== ServiceCheckpointListView", app.Do("screen"));
        // Reading the casing back through the service shows status Scrapped, reject cause id 201
        // and scrap rule 2.
        var failed = (await app.Phone.Services.GetRequiredService<IServiceCheckpointService>().LookupBarcodeAsync("700004", 1)).Data.Casing;
        Assert.Equal((CasingStatusIds.Scrapped, 201, 2), (failed.StatusId, failed.RejectCauseId, failed.ScrapRuleId));

        // The duplicate barcode again needs a location chosen before Send to plant can be used.
        app.Do("scan 700002");
        app.Do($"tap {app.N("Fleet One Depot")}");
        Other(app, MessageKeys.SendToPlant);
        Tap(app, MessageKeys.Confirm);
        Assert.StartsWith("== ServiceCheckpointListView", app.Do("screen"));

        // After a barcode reset the casing has no services, so the page asks for one to start.
        app.Do("scan 700005");
        Other(app, MessageKeys.BarcodeReset);
        Tap(app, MessageKeys.Confirm);
        app.Do("wait");
        Assert.Contains(T(app, MessageKeys.AddServiceToStart), app.Do("screen"));

        // Assigning a new item code changes it from SVC to RT.
        Other(app, MessageKeys.AssignNewItemCode);
        app.Do($"tap {app.N("SVC")}");
        Pick(app, "RT");
        app.Do($"tap {app.N("<f00c>")}");
        app.Do("wait");
        Assert.Contains("2 label   RT", app.Do("screen"));

        Other(app, MessageKeys.EditCasingDetails);
        // The DOT field is found by its current value in brackets. 9920 is refused as an incorrect
        // age, and 0521 is accepted.
        app.Do($"type {app.N("[1220]")} 9920");
        Tap(app, "Save");
        Assert.Contains(T(app, MessageKeys.DotAgeIncorrect), app.Do("screen"));
        app.Do("back");
        app.Do($"type {app.N("[9920]")} 0521");
        Tap(app, "Save");
        Assert.Matches("label   0521", app.Do("screen"));
    }

    [Fact]
    public async Task TheChosenPrinterAndAutoPrintAreKeptOverARestartAndAutoPrintPrintsWithoutAsking()
    {
        using var app = Open(out var printer);
        // The third row opens a menu holding Printer settings. In those settings the fifth row
        // picks the printer and the third row switches auto-print.
        app.Do("tap 3");
        Tap(app, MessageKeys.PrinterSettings);
        app.Do("tap 5");
        Pick(app, "Label printer 1");
        app.Do("tap 3");

        // The API stand-in restarts too: it holds the seed's settings only, the device its own.
        app.Api.Services.GetRequiredService<ApiStore>().Sets["usersettings"].RemoveAll(x => x["Id"].GetValue<long>() > 1);
        app.Start();
        Tap(app, MessageKeys.ServiceCheckpoint);
        app.Do("tap 3");
        Tap(app, MessageKeys.PrinterSettings);
        Assert.Matches("3 switch  on\n.*\n  5 button  Label printer 1\n$", app.Do("screen"));
        app.Do("back");
        app.Do("scan 700005");
        // With auto-print on, passing prints without asking, so the label is awaited right after
        // Pass.
        var label = Label(printer);
        Tap(app, MessageKeys.Pass);
        Assert.Contains("^FDBuffing: 1^FS", await label);

        app.Do("wait");
        app.Do("tap 3");
        Tap(app, MessageKeys.PrinterSettings);
        // Switching auto-print off and reopening the settings shows it stays off, with the printer
        // still chosen.
        app.Do("tap 3");
        app.Do("back");
        app.Do("tap 3");
        Tap(app, MessageKeys.PrinterSettings);
        Assert.Matches("3 switch  off\n.*\n  5 button  Label printer 1\n$", app.Do("screen"));
    }

    [Fact]
    public async Task NoNrtRuleNoFailAndAPrinterNotChosenOrNotReachedIsReported()
    {
        using var app = Open(out var printer);
        // Removing ScrappingRuleId from account 502 leaves casing 700005 with no NRT rule. Fail
        // then shows no scrap place, and saving is refused.
        app.Api.Services.GetRequiredService<ApiStore>().Update("accounts", 502, x => x.Remove("ScrappingRuleId"));
        app.Do("scan 700005");
        Other(app, MessageKeys.Fail);
        Assert.DoesNotContain("Scrap at", app.Do("screen"));
        Tap(app, "Save");
        Assert.Contains(T(app, MessageKeys.ScrapRuleRequired), app.Do("screen"));
        app.Do("back");
        app.Do("back");

        // No printer has been chosen yet in this test, so Print reports that.
        Tap(app, MessageKeys.Pass);
        Tap(app, MessageKeys.Print);
        Assert.Contains(T(app, MessageKeys.PrinterNotSelected), app.Do("screen"));
        app.Do("back");
        app.Do("wait");

        // The listener is stopped before the printer is chosen, so the connection fails and a
        // connect issue is reported.
        printer.Stop();
        await ChoosePrinter(app);
        app.Do("scan 700004");
        Tap(app, MessageKeys.Pass);
        Tap(app, MessageKeys.Print);
        Assert.Contains(T(app, MessageKeys.PrinterConnectIssue), app.Do("screen"));
    }
}
