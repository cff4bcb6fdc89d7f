/*
 * Checks the receiving service's rules on the test API as the admin, through receiving sessions
 * opened per shop. One test shows the barcodes a lookup refuses. The other has two sessions of the
 * same shop scan the same casing and upload one after the other, showing how the later upload
 * splits its casings between succeeded and failed.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.Receiving;

[Collection("AppData")]
public class ReceivingRuleTests
{
    /// <summary>
    /// Starts the app against the API and signs in before resolving the service, so sessions act
    /// for the admin.
    /// </summary>
    static async Task<IReceivingService> SignedInAsync(ApiAndApp app)
    {
        var services = app.Start();
        await services.GetRequiredService<IUserSessionService>().LoginAsync("admin", "Admin123!");
        return services.GetRequiredService<IReceivingService>();
    }

    [Fact]
    public async Task ALookupRefusesWhatTheShopMayNotReceive()
    {
        using var app = new ApiAndApp();
        var receiving = await SignedInAsync(app);
        using var north = receiving.InitializeReceivingSession(1);

        // Shop 1 is refused a casing it has already received and one in transfer to another
        // destination, and a casing scanned in this session is refused on a second lookup by id.
        Assert.Equal(ErrorCodes.CasingAlreadyReceived, (await north.LookupBarcodeAsync("700100000")).ErrorCode);
        Assert.Equal(ErrorCodes.CasingInTransferToAnotherDestination, (await north.LookupBarcodeAsync("800200001")).ErrorCode);
        var found = await north.LookupBarcodeAsync("700100001");
        await north.ScanCasingAsync(found.Casing, found.Document);
        Assert.Equal(ErrorCodes.CasingAlreadyScanned, (await north.LookupCasingAsync(found.Casing.Id)).ErrorCode);

        // Shop 3 accepts the transfer casing that shop 1 refused.
        using var east = receiving.InitializeReceivingSession(3);
        Assert.True((await east.LookupBarcodeAsync("800200001")).Success);
    }

    [Fact]
    public async Task AnUploadFailsTheCasingsReceivedMeanwhile()
    {
        using var app = new ApiAndApp();
        var receiving = await SignedInAsync(app);
        using var first = receiving.InitializeReceivingSession(1);
        using var second = receiving.InitializeReceivingSession(1);
        // Both sessions scan 700100001, and the first also scans 700100002.
        foreach (var (session, barcode) in new[] { (first, "700100001"), (first, "700100002"), (second, "700100001") })
        {
            var found = await session.LookupBarcodeAsync(barcode);
            await session.ScanCasingAsync(found.Casing, found.Document);
        }

        // The second session uploads first, so its one casing succeeds; the first session's upload
        // then fails 90001, received meanwhile, and succeeds only 90002.
        Assert.Single((await receiving.UploadReceivingSessionAsync(second, new ReportEmailInfo())).Data.Succeeded);
        var upload = (await receiving.UploadReceivingSessionAsync(first, new ReportEmailInfo { Recipients = "a@retread.test" })).Data;

        Assert.Equal([90002L], upload.Succeeded.Select(x => x.CasingId));
        Assert.Equal([90001L], upload.Failed.Select(x => x.CasingId));
        var document = await first.GetReceivingDocumentAsync(7001, ReceivingDocumentType.WorkOrder);
        // Afterwards work order 7001 counts 3 of its 4 casings as received.
        Assert.Equal((3, 4), (document.ReceivedCasings, document.TotalCasings));
    }
}
