using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The signed-in user. Signing in (POST api/auth/login) gives a token, with which the user's
/// context and permissions are fetched (api/user/context, api/user/permissions); all three are
/// kept in the settings, so the next start restores the session, offline too. An expired password
/// gives a token that only changes the password, kept as the reset-password token.
/// </summary>
internal class UserSessionService(
    ISettingsService settingsService,
    IHttpClientManager httpClientManager,
    IStorageService storageService,
    IEnumerable<ISupportMasterDataSync> masterData,
    IEnumerable<ISupportDataPurge> purgeableData,
    ILogger<UserSessionService> logger) : IUserSessionService
{
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);
    private List<UserFeaturePermission> _permissions = [];

    public RetreadContext CurrentUserContext { get; private set; } = null!;

    /// <summary>
    /// Restores the session of the stored token, refreshed from the server when it answers. False
    /// when nobody is signed in, or when the server refused the token (the session is then ended).
    /// </summary>
    public async Task<bool> InitializeUserSessionAsync()
    {
        var token = await settingsService.GetUserTokenAsync();
        if (string.IsNullOrEmpty(token))
        {
            return false;
        }

        httpClientManager.SetUserToken(token);
        CurrentUserContext = Deserialize<RetreadContext>(await settingsService.GetUserContextAsync())!;
        _permissions = Deserialize<List<UserFeaturePermission>>(await settingsService.GetPermissionsAsync()) ?? [];
        try
        {
            if (!await LoadUserAsync())
            {
                await LogoutAsync();
                return false;
            }
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The session was restored without the server");
        }

        return CurrentUserContext != null;
    }

    public async Task<LoginResult> LoginAsync(string username, string password)
    {
        APIResponse<string> response;
        try
        {
            response = await httpClientManager.Post<APIResponse<string>, object>("api/auth/login", new { username, password });
        }
        catch (HttpRequestException)
        {
            return LoginResult.NoConnection;
        }

        if (response.ErrorMessage == MessageKeys.PasswordExpired)
        {
            await settingsService.SetResetPasswordUserTokenAsync(response.Data);
            return LoginResult.PasswordExpired;
        }

        if (!response.IsSuccess)
        {
            return LoginResult.InvalidCredentials;
        }

        httpClientManager.SetUserToken(response.Data);
        await settingsService.SetUserTokenAsync(response.Data);
        return await LoadUserAsync() ? LoginResult.Success : LoginResult.InvalidCredentials;
    }

    /// <summary>Sets the new password with the token of the expired sign-in.</summary>
    public async Task<bool> ResetPasswordAsync(string password)
    {
        httpClientManager.SetUserToken(await settingsService.GetResetPasswordUserTokenAsync());
        try
        {
            var response = await httpClientManager.Post<APIResponse, object>("api/auth/password", new { password });
            if (response.IsSuccess)
            {
                await settingsService.SetResetPasswordUserTokenAsync(string.Empty);
            }

            return response.IsSuccess;
        }
        catch (HttpRequestException)
        {
            return false;
        }
        finally
        {
            httpClientManager.SetUserToken(await settingsService.GetUserTokenAsync());
        }
    }

    /// <summary>
    /// Ends the session on the server and on the device, with the master data that belongs to the
    /// user, so that the next user's is pulled whole.
    /// </summary>
    public async Task LogoutAsync()
    {
        try
        {
            await httpClientManager.Post<APIResponse, object>("api/auth/logout", new { });
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "Signed out on the device only");
        }

        foreach (var part in masterData.Where(x => x.IsUserData))
        {
            await part.PurgeAsync();
        }

        settingsService.ClearUserData();
        httpClientManager.SetUserToken(null!);
        CurrentUserContext = null!;
        _permissions = [];
    }

    public bool UserHasAccess(string featureKey) => Feature(featureKey) != null;

    public bool UserHasAccess(string featureKey, string operationKey)
        => Feature(featureKey)?.Operations.Any(x => x.Key == operationKey && x.IsAuthorized) == true;

    public async Task ClearData()
    {
        await LogoutAsync();
        foreach (var part in masterData.Concat(purgeableData))
        {
            await part.PurgeAsync();
        }

        storageService.PurgeCasingPhotos();
    }

    private UserFeaturePermission? Feature(string featureKey) => _permissions.FirstOrDefault(x => x.IsAllowed && x.UniqueName == featureKey);

    /// <summary>Fetches the user's context and permissions and keeps them; false when the token is refused.</summary>
    private async Task<bool> LoadUserAsync()
    {
        var context = await httpClientManager.Get<APIResponse<RetreadContext>>("api/user/context");
        var permissions = await httpClientManager.Get<APIResponse<List<UserFeaturePermission>>>("api/user/permissions");
        if (!context.IsSuccess || !permissions.IsSuccess)
        {
            return false;
        }

        CurrentUserContext = context.Data;
        _permissions = permissions.Data;
        await settingsService.SetUserContextAsync(JsonSerializer.Serialize(context.Data, JsonOptions));
        await settingsService.SetPermissionsAsync(JsonSerializer.Serialize(permissions.Data, JsonOptions));
        await settingsService.SetPrivacyPolicyUrlAsync(context.Data.GDPR?.PrivacyPolicyUrl ?? string.Empty);
        await settingsService.SetTermsAndConditionsUrlAsync(context.Data.GDPR?.TermsAndConditionsUrl ?? string.Empty);
        return true;
    }

    private static T? Deserialize<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, JsonOptions);
}
