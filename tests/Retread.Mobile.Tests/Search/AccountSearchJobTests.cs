/*
 * Walks the account search reached from a new work order's header: marking and unmarking a
 * favourite location, picking an existing cash customer and creating a new one. The screen and the
 * API's ApiStore sets are both checked, so each test sees what was written on the server as well
 * as what the user sees.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Tests.Collection;
using RetreadApi;

namespace Retread.Mobile.Tests.Search;

/// <summary>The account searches of a work order's header, as a user does them on the Device.</summary>
[Collection("AppData")]
public class AccountSearchJobTests
{
    [Fact]
    public void AFavouriteIsMarkedAndUnmarkedAndACashCustomerIsPickedAndCreated()
    {
        using var app = WorkOrderJobTests.OnWorkOrderList(download: false);
        app.Tap("CreateNewWorkOrder");
        app.Tap("<f002>");
        app.Do("tap 5");
        // The tap goes to the row after the one holding the location's name, and that row then
        // offers AddToFavourites. The same offset is used again to remove it.
        app.Do($"tap {int.Parse(app.N("Fleet One Yard")) + 1}");
        app.Tap("AddToFavourites");
        app.Do("tap 4");
        Assert.Contains("Fleet One Yard", app.Do("screen"));
        Assert.Contains(app.Api.Services.GetRequiredService<ApiStore>().Sets["userfavoritelocations"], x => x["AccountLocationId"].GetValue<long>() == 1005 && x["IsActive"].GetValue<bool>());
        app.Do($"tap {int.Parse(app.N("Fleet One Yard")) + 1}");
        app.Tap("RemoveFromFavourites");
        Assert.DoesNotContain("Fleet One Yard", app.Do("screen"));

        app.Do("tap 5");
        app.Tap("Cash Customer");
        app.Tap("Walk-in Wendy");
        Assert.Contains("Walk-in Wendy", app.Do("screen"));

        app.Tap("<f002>");
        app.Do("tap 5");
        app.Tap("Cash Customer");
        app.Tap("AddNewLocation");
        app.Tap("<f00c>");
        // Saving with no name shows the required error. The duplicate check ignores case: the
        // lower-case form of an existing customer's name is refused.
        Assert.Contains("errCustomerNameRequired", app.Do("screen"));
        app.Type("lblCustomerName", "walk-in wendy");
        Assert.Contains("CustomerNameAlreadyExists", app.Do("screen"));
        app.Type("lblCustomerName", "Nadia Novak");
        app.Type("Email", "nadia@mail.test");
        app.Tap("<f00c>");
        Assert.Contains("Nadia Novak", app.Do("screen"));
        Assert.StartsWith("== AddEditWorkOrderView", app.Do("screen"));
        Assert.Contains(app.Api.Services.GetRequiredService<ApiStore>().Sets["accountlocations"], x => x["LocationName"].GetValue<string>() == "Nadia Novak");
    }
}
