using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.Collection;

[Collection("AppData")]
public class CasingRulesTests
{
    /// <summary>Signed in as admin with the master data and the site's requests (7001) on the device.</summary>
    private static async Task<(ApiAndApp App, IServiceProvider Services)> SignedInAsync()
    {
        var app = new ApiAndApp();
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("admin", "Admin123!");
        await services.GetRequiredService<IMasterDataService>().RefreshMasterDataAsync(session.CurrentUserContext, null);
        await services.GetRequiredService<IFeatureToggleService>().InitializeAsync();
        await services.GetRequiredService<IWorkOrderService>().DownloadWorkOrdersAsync();
        return (app, services);
    }

    /// <summary>
    /// A barcode is required unless an RFID stands in; the rule set asks for nine digits; a DOT is
    /// a week of the year and a DOT year the device knows.
    /// </summary>
    [Theory]
    [InlineData("", null, null, "Barcodeisrequired")]
    [InlineData("", "RF-1", null, null)]
    [InlineData("12345678A", null, null, "errBarcodeLength")]
    [InlineData("123456789", null, "5421", "InvalidWeekAndYear")]
    [InlineData("123456789", null, "0799", "InvalidWeekAndYear")]
    public async Task TheCasingFormChecksTheBarcodeAndTheDot(string barcode, string rfid, string dot, string message)
    {
        var (app, services) = await SignedInAsync();
        using var _ = app;
        var form = ActivatorUtilities.CreateInstance<AddEditCasingViewModel>(services);
        await form.OnNavigatingTo(new AddEditCasingViewModelParameters { WorkOrder = await services.GetRequiredService<IWorkOrderService>().GetWorkOrderByIdAsync(7001) });
        (form.SelectedItemCode, form.SelectedTireSize) = (new ItemCode(), new Mvvm.Models.TireSize());
        (form.Barcode, form.Rfid, form.DotAge) = (barcode, rfid, dot);

        await form.HasErrorsAsync();

        Assert.Equal(message, form.Errors["Barcode"].Concat(form.Errors["DotAge"]).SingleOrDefault()?.ErrorMessage);
    }

    /// <summary>A retread's adjustment names the retread's brand; a casing's own puts a value on the casing.</summary>
    [Theory]
    [InlineData(1, true, false)]
    [InlineData(5, false, true)]
    public async Task AClaimNamesTheRetreadOrValuesTheCasingAsItsAdjustmentTypeSays(int type, bool retread, bool casingValueRequired)
    {
        var (app, services) = await SignedInAsync();
        using var _ = app;
        var claim = ActivatorUtilities.CreateInstance<ClaimFormViewModel>(services);
        await claim.OnNavigatingTo(new ClaimFormViewModelParameters { Casing = new WorkOrderCasing { AccountId = 501, AccountLocationId = 1001, RetreadShopId = 1, TireSizeId = 11 } });

        claim.SelectedTypeOfAdjustment = new ClaimAdjustmentType { Id = type };
        await claim.HasErrorsAsync();

        Assert.Equal((retread, casingValueRequired), (claim.IsRetreadBrandVisible, claim.Errors["CasingValue"].Any()));
    }

    /// <summary>The server refuses a product its catalogue holds and a second request for one (names without case).</summary>
    [Fact]
    public async Task ANewTireProductTheServerKnowsOrWasAskedForIsRefused()
    {
        var (app, services) = await SignedInAsync();
        using var _ = app;
        var requests = services.GetRequiredService<INewTireRequestService>();
        static NewTireProductRequest Request(string size, string brand, string series) => new() { SizeName = size, BrandName = brand, PatternName = series, TireCategoryId = 1 };

        Assert.Equal(ErrorCodes.NewTireProductExist, (await requests.RequestSaveNewTireProduct(Request("295/80R22.5", "roadmax", "RM Steer"))).ErrorCode);
        Assert.True((await requests.RequestSaveNewTireProduct(Request("315/80R22.5", "Northway", "NW Haul"))).IsSuccess);
        Assert.Equal(ErrorCodes.NewTireProductRequestAlreadyRaised, (await requests.RequestSaveNewTireProduct(Request("315/80r22.5 ", "NORTHWAY", "nw haul"))).ErrorCode);
    }
}
