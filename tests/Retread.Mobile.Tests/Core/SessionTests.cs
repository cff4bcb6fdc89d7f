/*
 * Tests sign-in across app starts. Each extra Start stands for the app launching again with the
 * same stored data, so a saved token restores the session. Signing out ends the session, and so
 * does a token the server no longer accepts. Permissions come from the device when the API is
 * down. An expired password must be replaced before signing in.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Tests.Core;

[Collection("AppData")]
public class SessionTests
{
    [Fact]
    public async Task SignInIsRestoredOnTheNextStartAndSignOutEndsIt()
    {
        using var app = new ApiAndApp();
        var session = app.Start().GetRequiredService<IUserSessionService>();
        // A wrong password is refused before the right one succeeds, so a failed attempt must not
        // block the next one.
        Assert.Equal(LoginResult.InvalidCredentials, await session.LoginAsync("admin", "wrong"));
        Assert.Equal(LoginResult.Success, await session.LoginAsync("admin", "Admin123!"));

        var next = app.Start();
        session = next.GetRequiredService<IUserSessionService>();
        // Restores the session from the stored token without asking for credentials again.
        Assert.True(await session.InitializeUserSessionAsync());
        Assert.Equal("admin", session.CurrentUserContext.User.Username);
        Assert.Equal(1, session.CurrentUserContext.SiteId);
        // Kept so that after sign-out the old token can be written back, to test that the server
        // refuses it.
        var token = await next.GetRequiredService<ISettingsService>().GetUserTokenAsync();

        await session.LogoutAsync();
        Assert.False(await app.Start().GetRequiredService<IUserSessionService>().InitializeUserSessionAsync());

        // The server dropped the token too: a device still holding it is signed out.
        var stale = app.Start();
        await stale.GetRequiredService<ISettingsService>().SetUserTokenAsync(token);
        Assert.False(await stale.GetRequiredService<IUserSessionService>().InitializeUserSessionAsync());
        // The refused token is also cleared from the device settings.
        Assert.Empty(await stale.GetRequiredService<ISettingsService>().GetUserTokenAsync());
    }

    [Fact]
    public async Task PermissionsAreTheUsersOwnAndSurviveAStartWithoutTheServer()
    {
        using var app = new ApiAndApp();
        Assert.Equal(LoginResult.Success, await app.Start().GetRequiredService<IUserSessionService>().LoginAsync("collector", "Collect123!"));
        // With the API stopped, the restored session's permissions below can only come from device
        // storage.
        await app.Api.StopAsync();

        var session = app.Start().GetRequiredService<IUserSessionService>();
        Assert.True(await session.InitializeUserSessionAsync());
        Assert.True(session.UserHasAccess(MobilePermission.Collection.Feature));
        Assert.False(session.UserHasAccess(MobilePermission.Receiving.Feature));
        Assert.True(session.UserHasAccess(MobilePermission.Collection.WorkOrder.Feature, MobilePermission.Collection.WorkOrder.Operations.CreateCollection));
        // The collector may create collections but not email them, so rights are checked per
        // operation and not only per feature.
        Assert.False(session.UserHasAccess(MobilePermission.Collection.WorkOrder.Feature, MobilePermission.Collection.WorkOrder.Operations.Email));
        Assert.False(session.UserHasAccess(MobilePermission.Receiving.Feature, MobilePermission.Receiving.Operations.View));
    }

    [Fact]
    public async Task AnExpiredPasswordIsReplacedBeforeSigningIn()
    {
        using var app = new ApiAndApp();
        var session = app.Start().GetRequiredService<IUserSessionService>();
        Assert.Equal(LoginResult.PasswordExpired, await session.LoginAsync("expired", "Expired123!"));
        Assert.Null(session.CurrentUserContext);

        Assert.True(await session.ResetPasswordAsync("Renewed123!"));
        // A reset works only once; a second call fails.
        Assert.False(await session.ResetPasswordAsync("Again123!"));
        // After the reset the old password is refused.
        Assert.Equal(LoginResult.InvalidCredentials, await session.LoginAsync("expired", "Expired123!"));
        Assert.Equal(LoginResult.Success, await session.LoginAsync("expired", "Renewed123!"));
    }
}
