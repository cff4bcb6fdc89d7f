/*
 * Checks the account service's search and create rules directly through the service provider, with
 * no screens. SignedInAsync starts the API and the app together, signs in the seed user and
 * refreshes master data. The refresh must come before any search, because the searches read the
 * local database it fills. The caller owns the returned ApiAndApp and disposes of it.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Core;

namespace Retread.Mobile.Tests.Search;

[Collection("AppData")]
public class AccountSearchRulesTests
{
    private static async Task<(ApiAndApp App, IServiceProvider Services)> SignedInAsync()
    {
        var app = new ApiAndApp();
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("admin", "Admin123!");
        // RefreshMasterDataAsync takes the session's user context, so it can only run after
        // LoginAsync has succeeded.
        await services.GetRequiredService<IMasterDataService>().RefreshMasterDataAsync(session.CurrentUserContext, null);
        return (app, services);
    }

    /// <summary>A cash account is found as itself (0: no location), whatever the fleet/dealer filter.</summary>
    [Theory]
    [InlineData("", FleetDealerFilter.Fleet, LocalNationalFilter.All, new long[] { 0, 1001, 1002, 1005 })]
    [InlineData("", FleetDealerFilter.Dealer, LocalNationalFilter.All, new long[] { 0, 1004 })]
    [InlineData("", FleetDealerFilter.Both, LocalNationalFilter.National, new long[] { 1002 })]
    [InlineData("YARD", FleetDealerFilter.Both, LocalNationalFilter.All, new long[] { 1002, 1005 })]
    public async Task ASearchKeepsTheLocationsOfTheChosenKinds(string text, FleetDealerFilter fleetDealer, LocalNationalFilter localNational, long[] expected)
    {
        var (app, services) = await SignedInAsync();
        using var _ = app;

        // The arguments after the text are passed as they stand: true, null, a limit of 100, then
        // the two filters from the data row. For example, the Dealer row keeps only the cash
        // account (0) and location 1004.
        var found = await services.GetRequiredService<IAccountService>().SearchAccountsAsync(text, true, null, 100, fleetDealer, localNational);

        // A result with no location counts as 0, so a cash account appears as 0 in the list.
        // Sorting makes the check independent of the order in which results come back.
        Assert.Equal(expected, found.Select(x => x.Location?.Id ?? 0).Order());
    }

    [Fact]
    public async Task AdvancedAndOnlineSearchesFindByPlaceAndRegionAndAPickFoundOnlineIsKept()
    {
        var (app, services) = await SignedInAsync();
        using var _ = app;
        var accounts = services.GetRequiredService<IAccountService>();
        using (var db = services.GetRequiredService<RetreadMobileDbContext>())
        {
            // Location 1004 is removed locally first. Finding it online and adding the selection
            // must then put it back, which reading its name afterwards proves.
            db.AccountLocations.Remove(db.AccountLocations.Single(x => x.Id == 1004));
            db.SaveChanges();
        }

        // The search by place matches regardless of case and finds only location 1005. The
        // cash-only search returns only account 503.
        var byPlace = await accounts.SearchAccountsAsync(new AdvancedAccountSearchParameters { Place = "eastport" }, 1, false, null, 100, null, false);
        var cashOnly = await accounts.SearchAccountsAsync(new AdvancedAccountSearchParameters { IsCashAccountsOnly = true }, 1, false, null, 100, null, false);
        var online = await accounts.SearchAccountLocationsOnline(new AdvancedAccountSearchParameters { Region = "south", FleetDealerFilter = FleetDealerFilter.Both });
        await accounts.AddSelectionToLocalDatabaseAsync(new(online.Single(), "Cash", "Local"));

        Assert.Equal([1005L], byPlace.Select(x => x.Location.Id));
        Assert.Equal([503L], cashOnly.Select(x => x.Account.Id));
        Assert.Equal("Dealer Tyres Main", (await accounts.GetLocationByIdAsync(1004)).LocationName);
    }

    [Fact]
    public async Task ACashCustomerNameIsUsedOnceInItsAccount()
    {
        var (app, services) = await SignedInAsync();
        using var _ = app;
        var accounts = services.GetRequiredService<IAccountService>();

        // A name matching an existing location of account 503 apart from case is refused with
        // null. A new name is created, listed in name order and also written to the API store.
        var refused = await accounts.CreateNewAccountLocationAsync(new AccountLocation { AccountId = 503, LocationName = "walk-in wendy" });
        var created = await accounts.CreateNewAccountLocationAsync(new AccountLocation { AccountId = 503, LocationName = "Nadia" });

        Assert.Null(refused);
        Assert.Equal(["Nadia", "Walk-in Wendy"], (await accounts.GetLocationsByAccountIdAsync(503)).Select(x => x.LocationName));
        Assert.Contains(app.Store.Sets["accountlocations"], x => x["Id"].GetValue<long>() == created.Id);
    }
}
