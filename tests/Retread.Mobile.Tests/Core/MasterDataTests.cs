/*
 * Covers the master-data refresh. A first refresh after sign-in fills the device through paged
 * requests and reports numbered progress. A later refresh brings only the rows changed on the
 * server. Lookups return names sorted, translated or combined with codes. The feature-toggle
 * service is checked against the rules that this refresh syncs.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Tests.Core;

[Collection("AppData")]
public class MasterDataTests
{
    [Fact]
    public async Task ARefreshPullsTheMasterDataAndTheNextOneOnlyWhatChanged()
    {
        // Pages of two rows, so that the larger sets come in several.
        using var app = new ApiAndApp("--MaxPageSize", "2");
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        var masterData = services.GetRequiredService<IMasterDataService>();
        await session.LoginAsync("admin", "Admin123!");
        // Before any refresh the device holds no master data, so a refresh is reported as needed.
        Assert.True(await masterData.DataRefreshRequiredAsync());

        var progress = new List<int>();
        await masterData.RefreshMasterDataAsync(session.CurrentUserContext, (_, step, _) => progress.Add(step));

        Assert.False(await masterData.DataRefreshRequiredAsync());
        // The steps must run from 1 up to the number reported, each once and in order, for example
        // 1, 2, 3 for three steps.
        Assert.Equal(Enumerable.Range(1, progress.Count), progress);
        Assert.Equal(["Plant East", "Plant North", "Store South"], (await masterData.GetRetreadShopsAsync()).Select(x => x.UniqueName));
        Assert.Equal(["11R22.5", "295/80R22.5"], (await masterData.GetTireSizesAsync(1)).Select(x => x.Name));
        Assert.Equal(["Roadmax", "Tracker"], (await masterData.GetTireBrandsBySizeAsync(11)).Select(x => x.Name));
        using var cache = services.GetRequiredService<ICachedMasterDataProvider>();
        // The names come back in the order of the ids asked for, not sorted by name.
        Assert.Equal(["Fleet One", "Haulage Two", "Cash Customer"], (await cache.GetAccountNamesByIdsAsync([501, 502, 503])).Values);
        Assert.Equal("100501-1 - Fleet One Depot", await cache.GetAccountLocationNameByIdAsync(1001));

        // A shop renamed on the server comes in; a shop that did not change is not sent again.
        app.Store.Update("retreadshops", 2, x => x["UniqueName"] = "Store South West");
        // Shop 3 is removed from the device only, and then a refresh runs. It stays missing below,
        // which shows that unchanged rows are not sent again.
        using (var db = services.GetRequiredService<RetreadMobileDbContext>())
        {
            db.RetreadShops.Remove(db.RetreadShops.Single(x => x.Id == 3));
            db.SaveChanges();
        }

        await masterData.RefreshMasterDataAsync(session.CurrentUserContext, null);
        Assert.Equal(["Plant North", "Store South West"], (await masterData.GetRetreadShopsAsync()).Select(x => x.UniqueName));
    }

    [Fact]
    public async Task NamesComeTranslatedAndFeatureTogglesFollowTheSyncedRules()
    {
        using var app = new ApiAndApp();
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("admin", "Admin123!");
        // Translations are loaded first because the localized wheel-type names below depend on
        // them.
        await services.GetRequiredService<ILocalizationManager>().InitializeTranslationsAsync("en");
        var masterData = services.GetRequiredService<IMasterDataService>();
        await masterData.RefreshMasterDataAsync(session.CurrentUserContext, null);

        Assert.Equal(["Drive", "Steer axle"], (await masterData.GetWheelTypesAsync()).Select(x => x.Name));
        // With localized: false the names come back as stored, for example Steer instead of its
        // translation Steer axle.
        Assert.Equal(["Drive", "Steer"], (await masterData.GetWheelTypesAsync(localized: false)).Select(x => x.Name));
        Assert.Equal("2202 - Casing crack", (await masterData.GetDamageByIdAsync(101)).DisplayName);
        // Damage 102 is shown as its code alone, while damage 101 combines code and description.
        Assert.Equal("0101", (await masterData.GetDamageByIdAsync(102)).DisplayName);
        Assert.Equal(["2401"], (await masterData.GetTireFailureInformationByCategoryAsync((byte)ClaimDamageCauseCategory.RepairRelated)).Select(x => x.Code));

        var featureToggles = services.GetRequiredService<IFeatureToggleService>();
        await featureToggles.InitializeAsync();
        // The synced rules select the NA rule set, and the toggle results below follow it.
        Assert.Equal(FeatureToggleRuleSet.NA, featureToggles.CurrentRuleSet);
        Assert.True(featureToggles.FeatureIsEnabled("Restrict_Barcode_Lenght_To_NineDigits"));
        Assert.False(featureToggles.FeatureIsEnabled("Restrict_Plant_Selection_MOB"));
    }
}
