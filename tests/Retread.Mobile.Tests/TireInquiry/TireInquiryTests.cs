/*
 * Drives the tire inquiry through AppOnDevice. Inquiry lets a test change the ApiStore before
 * sign-in, then scans barcodes and asserts the page took each one. Server reads the
 * TireInquiryStore behind the API, so tests see what the server holds after an action. Action
 * opens the button menu, picks an action and waits for it to finish. The tests check listed
 * casings and failures, label printing to a loopback TcpListener, moving to stock only when the
 * status allows, and the report e-mailed as CSV and printed as PDF.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Android.Content;
using Android.Print;
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Tests.Navigation;
using RetreadApi;

namespace Retread.Mobile.Tests.TireInquiry;

/// <summary>The tire inquiry on the Device, as a user goes through it.</summary>
[Collection("AppData")]
public class TireInquiryTests
{
    /// <summary>The admin signed in, with the barcodes scanned in the tire inquiry.</summary>
    private static AppOnDevice Inquiry(Action<ApiStore> seed, params string[] barcodes)
    {
        var app = new AppOnDevice();
        // The seed action runs before sign-in and scanning.
        seed(app.Api.Services.GetRequiredService<ApiStore>());
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        app.Do($"tap {app.N("TireInquiry")}");
        foreach (var barcode in barcodes)
            Assert.Equal("scan: the page took it\n", app.Do($"scan {barcode}"));
        return app;
    }

    private static TireInquiryStore Server(AppOnDevice app) => app.Api.Services.GetRequiredService<TireInquiryStore>();

    private static void Action(AppOnDevice app, string action)
    {
        app.Do($"tap {app.N("button")}");
        app.Do($"tap {app.N(action)}");
        app.Do("wait");
    }

    [Fact]
    public async Task ScannedBarcodesShowTheirCasingsStatusAndAnUnknownOneWhyItHasNone()
    {
        // Barcode 399999999 is not found and its row says why. Tapping it opens an alert with that
        // reason.
        using var app = Inquiry(_ => { }, "300000001", "300000003", "399999999");
        var screen = app.Do("screen");
        Assert.Contains("TotalScanned: 3", screen);
        Assert.Contains("item    300000001 | Production Result: 1 | Barcode: 300000001 | Item Code: Retread | Entry: 1 | Account: Fleet One Depot | Work Order: 5101 | Line: 1 | Account Type: Local | 295/80R22.5 Roadmax RM Steer | XDA 210 | Reject Cause: | Status: Final inspection completed", screen);
        Assert.Contains("item    300000003 | Rejected | Production Result: 4 |", screen);
        Assert.Contains("Status: Received", screen);
        Assert.Contains("item    399999999 | 399999999 | BarCodeNotFound | Barcode: 399999999 | Entry: 3", screen);

        app.Do($"tap {app.N("399999999")}");
        Assert.StartsWith("== alert: 399999999 ==\n  1 label   BarCodeNotFound", app.Do("screen"));

        app.Do("back");
        // With the API stopped, the next scan is still listed, as entry 4, showing the connection
        // message instead of a casing.
        await app.Api.StopAsync();
        app.Do("scan 300000002");
        Assert.Contains("item    300000002 | 300000002 | No internet connection. | Barcode: 300000002 | Entry: 4", app.Do("screen"));
    }

    [Fact]
    public async Task ACasingsLabelIsPrintedAndItIsReturnedToInventoryWhenItsStatusAllows()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The connection is accepted on a background task started before the scans, so the label
        // text can be awaited later, for at most ten seconds.
        var zpl = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            return await new StreamReader(client.GetStream(), Encoding.UTF8).ReadToEndAsync();
        });
        using var app = Inquiry(x => x.Update("retreadshopprinters", 1, p => p["IPAddress"] = $"127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}"), "300000001", "300000003");
        app.Do($"tap {app.N("300000001")}");
        Assert.Contains("entry   [Final inspection completed]", app.Do("screen"));

        Action(app, "PrintLabel");
        var label = await zpl.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Contains("^FD300000001^FS", label);
        Assert.Contains("^FDFleet One Depot^FS", label);
        listener.Stop();

        // Casing 300000001, with final inspection completed, moves to stock on the server as
        // casing 80001.
        Action(app, "MoveToStock");
        Assert.Equal<long?>(CasingStatusIds.FinalInspectedStock, Server(app).Casings.Single(x => x.Id == 80001).StatusId);
        Assert.Contains("entry   [Final inspected stock]", app.Do("screen"));
        app.Do("back");
        Assert.Contains("Status: Final inspected stock", app.Do("screen"));

        app.Do($"tap {app.N("300000003")}");
        // Casing 300000003 is only received, so moving it fails with an alert and its server
        // status stays 2.
        Action(app, "MoveToStock");
        Assert.StartsWith("== alert ==\n  1 label   MovetoStockFailed", app.Do("screen"));
        Assert.Equal<long?>(2, Server(app).Casings.Single(x => x.Id == 80003).StatusId);
    }

    [Fact]
    public void TheReportOfTheCasingsFoundIsEmailedAsCsvAndPrinted()
    {
        using var app = Inquiry(_ => { }, "300000001", "399999999", "300000003");
        Action(app, "EmailTireInquiry");
        // The report counts only the two found casings. The unknown barcode is also left out of
        // the CSV and the PDF.
        Assert.Contains("TotalScanned: 2", app.Do("screen"));
        // An invalid address keeps the e-mail screen open, and nothing is sent.
        app.Do($"type {app.N("entry")} not-an-address");
        app.Do($"tap {app.N("<e20a>")}");
        Assert.StartsWith("== TireInquiryEmailView", app.Do("screen"));
        Assert.Empty(Server(app).SentReports);

        // Semicolon-separated addresses are sent joined with commas, as the check on the sent
        // query shows.
        app.Do($"type {app.N("entry")} fleet@retread.test; boss@retread.test");
        // The CSV option's control is on the row before its text.
        app.Do($"tap {int.Parse(app.N("CSV")) - 1}");
        app.Do($"tap {app.N("<e20a>")}");
        Assert.StartsWith("== ScannedBarcodeListView", app.Do("screen"));
        var sent = Assert.Single(Server(app).SentReports);
        Assert.Equal(("fleet@retread.test,boss@retread.test", "TireInquiryReport", "TireInquiry.csv"), (sent.Query.EmailRecipients, sent.Query.EmailSubject, sent.FileName));
        Assert.Equal("Barcode,Work order,Line,Account location,Size,Brand,Status\n300000001,5101,1,Fleet One Depot,295/80R22.5,Roadmax,Final inspection completed\n"
            + "300000003,5102,1,Haulage Two Yard,11R22.5,Roadmax,Received\n", Encoding.UTF8.GetString(sent.File));

        Action(app, "PrintReport");
        // The last job of the Android print service holds the printed report. Its output file is
        // read as text to check the PDF header and one row.
        var job = ((PrintManager)Context.SystemServices[Context.PrintService]).Jobs[^1];
        var pdf = File.ReadAllText(job.OutputFile);
        Assert.StartsWith("%PDF-1.4", pdf);
        Assert.Contains("(300000003  5102  1  Haulage Two Yard  11R22.5  Roadmax  Received) '", pdf);
        Assert.DoesNotContain("399999999", pdf);
    }
}
