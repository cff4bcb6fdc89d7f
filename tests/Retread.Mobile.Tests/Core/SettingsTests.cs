/*
 * Tests user settings. Changes made while signed in go to the server. Signing out removes them
 * from the device, and a master-data refresh after signing in again brings them back. With the API
 * stopped, a setter reports failure but still keeps the value on the device.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Tests.Core;

[Collection("AppData")]
public class SettingsTests
{
    [Fact]
    public async Task UserSettingsGoThroughTheServerAndComeBackAfterSigningOut()
    {
        using var app = new ApiAndApp();
        var services = app.Start();
        var session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("admin", "Admin123!");
        var settings = services.GetRequiredService<IUserSettingsService>();
        await settings.SetAutoPrintSettingAsync(1, 1, true);
        await settings.SetDefaultPrinterSettingAsync(1, 2, 7);
        Assert.True(await settings.SetLanguageSettingAsync(1, "es"));
        settings.SetThemeSetting(Theme.Dark);

        // Signing out drops the user's settings from the device; the next refresh brings them back.
        await session.LogoutAsync();
        services = app.Start();
        session = services.GetRequiredService<IUserSessionService>();
        await session.LoginAsync("admin", "Admin123!");
        settings = services.GetRequiredService<IUserSettingsService>();
        // Before the refresh the device has no stored value, so the default, false, is returned.
        Assert.False(await settings.GetAutoPrintSettingAsync(1, 1));
        await services.GetRequiredService<IMasterDataService>().RefreshMasterDataAsync(session.CurrentUserContext, null);
        Assert.True(await settings.GetAutoPrintSettingAsync(1, 1));
        // Only the pair set earlier is true; any other combination falls back to false.
        Assert.False(await settings.GetAutoPrintSettingAsync(1, 2));
        Assert.Equal(7, await settings.GetDefaultPrinterSettingAsync(1, 2));
        Assert.Equal("es", await settings.GetLanguageSettingAsync(1));
        // This setting is never set in the test, so true here is its default.
        Assert.True(await settings.GetCameraBarcodeScannerSettingAsync(1));
        Assert.Equal(Theme.Dark, settings.GetThemeSetting());

        // Without the server a setting is kept on the device.
        await app.Api.StopAsync();
        // False reports that the server was not reached; the next lines show the value was stored
        // anyway.
        Assert.False(await settings.SetLanguageSettingAsync(1, "en"));
        await settings.SetRFIDSettingAsync(1, true);
        Assert.Equal("en", await settings.GetLanguageSettingAsync(1));
        Assert.True(await settings.GetRFIDSettingAsync(1));
    }
}
