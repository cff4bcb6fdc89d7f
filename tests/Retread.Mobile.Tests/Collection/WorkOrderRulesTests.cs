/*
 * Exercises work-order rules end to end against a running API and app pair. Every test signs in,
 * refreshes master data and downloads work orders through SignedInAsync, then acts through the
 * device services. It then checks the result in the server's CollectionStore or on the device. The
 * tests belong to the "AppData" collection, so xUnit never runs them in parallel with the other
 * tests of that collection.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobile.Tests.Core;
using RetreadApi;

namespace Retread.Mobile.Tests.Collection;

[Collection("AppData")]
public class WorkOrderRulesTests
{
    /// <summary>
    /// Signs in before refreshing, since the refresh is given the session's user context. The
    /// download comes last, so each test starts with the server's work orders, such as 7001 and
    /// 7002, already on the device.
    /// </summary>
    private static async Task<(ApiAndApp App, IWorkOrderService WorkOrders)> SignedInAsync()
    {
        var app = new ApiAndApp();
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("admin", "Admin123!");
        await services.GetRequiredService<IMasterDataService>().RefreshMasterDataAsync(session.CurrentUserContext, null);
        var workOrders = services.GetRequiredService<IWorkOrderService>();
        await workOrders.DownloadWorkOrdersAsync();
        return (app, workOrders);
    }

    /// <summary>
    /// The expected counts imply that work order 7001 holds three casings and the test scans one.
    /// Saved as is, all three count as collected. Marked missing, only the scanned one does. Moved,
    /// the scanned one stays and the other two appear on a new request for location 1001.
    /// </summary>
    [Theory]
    [InlineData(UnscannedCasingOption.SaveAsIs, 3, 0)]
    [InlineData(UnscannedCasingOption.MarkAsMissing, 1, 0)]
    [InlineData(UnscannedCasingOption.MoveToNewWorkOrder, 1, 2)]
    public async Task UnscannedCasingsOfAnUploadedRequestGoAsTheUserChose(UnscannedCasingOption option, int collected, int movedToNewRequest)
    {
        var (app, workOrders) = await SignedInAsync();
        // A deconstructed tuple cannot be a using declaration, so the app is disposed through this
        // separate variable.
        using var _ = app;
        await workOrders.MarkCasingAsScannedAsync((await workOrders.GetLocalCasingsAsync(7001))![0]);

        Assert.True((await workOrders.UploadWorkOrdersAsync([(7001, 1, false)], option)).IsSuccess);

        var server = app.Api.Services.GetRequiredService<CollectionStore>();
        // A casing counts as collected only if it is not deleted and has CollectedAt set, so
        // casings marked missing drop out of this count.
        Assert.Equal(collected, server.WorkOrders.Single(x => x.Id == 7001).Casings.Count(x => !x.Deleted && x.CollectedAt != null));
        // Counts the casings on every other work order of location 1001 that is still in request
        // status, which is where moved casings are expected.
        Assert.Equal(movedToNewRequest, server.WorkOrders.Where(x => x.Id != 7001 && x.FleetAccountLocationId == 1001 && x.Status == WorkOrderStatus.WorkOrderRequest).Sum(x => x.Casings.Count));
    }

    [Fact]
    public async Task AWorkOrderTheServerRefusesStaysOnTheDeviceAndADownloadKeepsTheWorkDoneOnARequest()
    {
        var (app, workOrders) = await SignedInAsync();
        using var _ = app;
        // Carries no account or location, and the server is expected to reject it with
        // WorkOrderUploadInvalidWorkOrder.
        var noAccount = new WorkOrder { Id = 99, RetreadShopId = 1, IsActive = true };
        await workOrders.AddUpdateWorkOrderAsync(noAccount);
        await workOrders.MarkCasingAsScannedAsync((await workOrders.GetLocalCasingsAsync(7002))![0]);

        var response = await workOrders.UploadWorkOrdersAsync([(99, 1, false)], UnscannedCasingOption.SaveAsIs);
        // Downloading after the failed upload checks that a fresh download neither removes the
        // refused order 99 nor overwrites the casing scanned on request 7002.
        await workOrders.DownloadWorkOrdersAsync();

        Assert.Equal(ErrorCodes.WorkOrderUploadInvalidWorkOrder, response.Data.Failed.Single().ErrorCode);
        Assert.NotNull(await workOrders.GetWorkOrderByIdAsync(99));
        Assert.Equal(1, (await workOrders.GetLocalWorkOrderSummaryByIdAsync(7002))!.CollectedCasingCount);
        // Checks the in-memory instance passed to AddUpdateWorkOrderAsync, so the service is
        // expected to fill in its number.
        Assert.NotNull(noAccount.WorkOrderNumber);
    }

    /// <summary>The location's preference decides, unless it defers to (or has none besides) its account's.</summary>
    [Theory]
    [InlineData(AccountLocationPreferenceIds.RequireAtCollection, AccountPreferenceIds.NotRequired, true)]
    [InlineData(AccountLocationPreferenceIds.NotRequired, AccountPreferenceIds.RequireAtCollection, false)]
    [InlineData(AccountLocationPreferenceIds.UseParentPreference, AccountPreferenceIds.RequireAtCollection, true)]
    [InlineData((AccountLocationPreferenceIds)0, AccountPreferenceIds.RequireAtInitialInspection, false)]
    public async Task TheCustomerReferenceIsRequiredAsTheAccountsPreferenceSays(AccountLocationPreferenceIds location, AccountPreferenceIds account, bool required)
    {
        // In the last case the location has no preference, so the account's applies. That
        // preference asks only at initial inspection, so nothing is required at collection.
        var (app, _) = await SignedInAsync();
        using var _ = app;
        // ActivatorUtilities builds the view model from the provider of a further Start call and
        // resolves its constructor arguments there.
        var form = ActivatorUtilities.CreateInstance<AddEditWorkOrderViewModel>(app.Start());

        form.SelectedAccount = new AccountSearchListItemViewModel(new AccountLocationSearchItem
        {
            Account = new Account { Id = 501, CustomerReferenceNumberAccountPreferenceId = (int)account },
            Location = new AccountLocation { Id = 1001, CustomerReferenceNumberAccountLocationPreferenceId = (byte)location },
        }, "Cash", "Local");
        // Validation runs here and sets both the flag and the Errors entry for
        // CustomerReferenceNumber that the assertions read.
        await form.HasErrorsAsync();

        Assert.Equal(required, form.IsCustomerReferenceNumberRequired);
        Assert.Equal(required, form.Errors["CustomerReferenceNumber"].Any());
    }
}
