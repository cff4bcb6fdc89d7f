/*
 * Reads and writes app and user settings in the device's preferences, each under a key equal to
 * its constant's name. Get and Set wrap the synchronous preference calls in completed tasks, and a
 * text setting that was never saved reads as an empty string. ClearUserData removes the signed-in
 * user's keys. VerifyFreshInstallState removes those keys and the policy and terms URLs when the
 * install marker file is missing, so it must run before anything reads them.
 * CheckIfAppVersionChangedAsync compares and stores the version in one call.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The app's settings, kept in the device's preferences (Preferences.Default). The mobile service
/// URL falls back to the ApiSettings:MobileServiceUrl setting of the app's Settings.json, and the
/// user's token is kept under the RetreadJWTToken key.
/// </summary>
public class SettingsService(IConfiguration configuration) : ISettingsService
{
    /// <summary>
    /// Each key's text is the constant's own name, so renaming a constant changes the key and loses
    /// the value stored under the old one.
    /// </summary>
    private const string MobileServiceUrl = nameof(MobileServiceUrl);
    private const string Permissions = nameof(Permissions);
    private const string UserContext = nameof(UserContext);
    private const string LastMasterDataRefresh = nameof(LastMasterDataRefresh);
    private const string DatacenterRegion = nameof(DatacenterRegion);
    private const string UserTheme = nameof(UserTheme);
    private const string PrivacyPolicyUrl = nameof(PrivacyPolicyUrl);
    private const string TermsAndConditionsUrl = nameof(TermsAndConditionsUrl);
    private const string ResetPasswordUserToken = nameof(ResetPasswordUserToken);
    private const string LastKnownAppVersion = nameof(LastKnownAppVersion);
    private const string SchemaMigrationCompleted = nameof(SchemaMigrationCompleted);
    private const string MasterDataRefreshPending = nameof(MasterDataRefreshPending);

    /// <summary>
    /// A file in the app's data folder, which a fresh install does not have even where the
    /// device restored the preferences of an earlier one.
    /// </summary>
    private const string InstallMarker = "installed.txt";

    /// <summary>The settings of the signed-in user, which ClearUserData removes.</summary>
    private static readonly string[] UserKeys =
    [
        Authentication.RetreadJWTToken, Permissions, UserContext, LastMasterDataRefresh, DatacenterRegion,
        ResetPasswordUserToken, MasterDataRefreshPending,
    ];

    /// <summary>
    /// Every member goes to the same static platform store, so all instances share their values.
    /// </summary>
    private static IPreferences Store => Preferences.Default;

    /// <summary>
    /// A saved URL wins. Without one, the configuration value is used, and without that, an empty
    /// string.
    /// </summary>
    public Task<string> GetMobileServiceUrlAsync()
        => Task.FromResult(Store.Get(MobileServiceUrl, configuration["ApiSettings:MobileServiceUrl"] ?? string.Empty));

    public Task SetMobileServiceUrlAsync(string mobileServiceUrl) => Set(MobileServiceUrl, mobileServiceUrl);

    public Task<string> GetUserTokenAsync() => Get(Authentication.RetreadJWTToken);

    public Task SetUserTokenAsync(string userToken) => Set(Authentication.RetreadJWTToken, userToken);

    public Task<string> GetPermissionsAsync() => Get(Permissions);

    public Task SetPermissionsAsync(string permissions) => Set(Permissions, permissions);

    public Task<string> GetUserContextAsync() => Get(UserContext);

    public Task SetUserContextAsync(string userContext) => Set(UserContext, userContext);

    /// <summary>
    /// ContainsKey tells a never-set value from a stored one, so null means no refresh has been
    /// recorded, not the minimum date.
    /// </summary>
    public Task<DateTimeOffset?> GetLastMasterDataRefreshAsync()
        => Task.FromResult(Store.ContainsKey(LastMasterDataRefresh) ? Store.Get(LastMasterDataRefresh, default(DateTimeOffset)) : (DateTimeOffset?)null);

    public Task SetLastMasterDataRefreshAsync(DateTimeOffset? lastRefreshDate)
    {
        // Null removes the key, so the getter reads null again instead of a default date.
        if (lastRefreshDate == null)
        {
            Store.Remove(LastMasterDataRefresh);
        }
        else
        {
            Store.Set(LastMasterDataRefresh, lastRefreshDate.Value);
        }

        return Task.CompletedTask;
    }

    public Task<string> GetDatacenterRegionAsync() => Get(DatacenterRegion);

    public Task SetDatacenterRegionAsync(string userRegion) => Set(DatacenterRegion, userRegion);

    public string GetUserTheme() => Store.Get(UserTheme, string.Empty);

    public void SetUserTheme(string userTheme) => Store.Set(UserTheme, userTheme);

    public Task<string> GetPrivacyPolicyUrlAsync() => Get(PrivacyPolicyUrl);

    public Task SetPrivacyPolicyUrlAsync(string url) => Set(PrivacyPolicyUrl, url);

    public Task<string> GetTermsAndConditionsUrlAsync() => Get(TermsAndConditionsUrl);

    public Task SetTermsAndConditionsUrlAsync(string url) => Set(TermsAndConditionsUrl, url);

    /// <summary>
    /// The theme, the service URL, the policy and terms URLs, the last app version and the
    /// migration flag are not in UserKeys, so they survive this call.
    /// </summary>
    public void ClearUserData()
    {
        foreach (var key in UserKeys)
        {
            Store.Remove(key);
        }
    }

    public void VerifyFreshInstallState()
    {
        var marker = Path.Combine(FileSystem.AppDataDirectory, InstallMarker);
        // Only a missing marker triggers the clearing. The marker is written after the clearing,
        // so a failure while clearing leaves it missing and the next start clears again. The file
        // holds the installed version, which nothing here reads back.
        if (!File.Exists(marker))
        {
            ClearUserData();
            Store.Remove(PrivacyPolicyUrl);
            Store.Remove(TermsAndConditionsUrl);
            File.WriteAllText(marker, AppInfo.Current.VersionString);
        }
    }

    public Task<string> GetResetPasswordUserTokenAsync() => Get(ResetPasswordUserToken);

    public Task SetResetPasswordUserTokenAsync(string userToken) => Set(ResetPasswordUserToken, userToken);

    public Task<string> GetLastKnownAppVersionAsync() => Get(LastKnownAppVersion);

    public Task SetLastKnownAppVersionAsync(string version) => Set(LastKnownAppVersion, version);

    /// <summary>
    /// A flag that was never saved reads as true, so only an explicit false marks the migration as
    /// pending.
    /// </summary>
    public Task<bool> GetSchemaMigrationCompletedAsync() => Task.FromResult(Store.Get(SchemaMigrationCompleted, true));

    public Task SetSchemaMigrationCompletedAsync(bool completed)
    {
        Store.Set(SchemaMigrationCompleted, completed);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Never saved reads as false, so a refresh is pending only after it has been set.
    /// </summary>
    public Task<bool> GetMasterDataRefreshPendingAsync() => Task.FromResult(Store.Get(MasterDataRefreshPending, false));

    public Task SetMasterDataRefreshPendingAsync(bool pending)
    {
        Store.Set(MasterDataRefreshPending, pending);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Compares the installed version with the one the last run saw, and keeps the installed one.
    /// </summary>
    public async Task<bool> CheckIfAppVersionChangedAsync()
    {
        var version = AppInfo.Current.VersionString;
        // On the first run nothing is stored, so the empty string differs from the version and the
        // call returns true.
        var changed = await GetLastKnownAppVersionAsync() != version;
        // The version is stored on every call, so a second call in the same run returns false.
        await SetLastKnownAppVersionAsync(version);
        return changed;
    }

    private static Task<string> Get(string key) => Task.FromResult(Store.Get(key, string.Empty));

    private static Task Set(string key, string value)
    {
        Store.Set(key, value);
        return Task.CompletedTask;
    }
}
