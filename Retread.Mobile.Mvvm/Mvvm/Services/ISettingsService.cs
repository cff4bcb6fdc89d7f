/*
 * Declares the app's settings store as get/set pairs: the service URL, user and reset-password
 * tokens, permissions, user context, datacenter region, theme, policy URLs, app version and master
 * data refresh and schema migration state. Most accessors are async and return Tasks, while the
 * theme accessors, ClearUserData and VerifyFreshInstallState are synchronous.
 */
using CommunityToolkit.Maui.Core;

namespace Retread.Mobile.Mvvm.Services;

public interface ISettingsService
{
    Task<string> GetMobileServiceUrlAsync();
    Task SetMobileServiceUrlAsync(string mobileServiceUrl);
    Task<string> GetUserTokenAsync();
    Task SetUserTokenAsync(string userToken);
    Task<string> GetPermissionsAsync();
    Task SetPermissionsAsync(string permissions);
    Task<string> GetUserContextAsync();
    Task SetUserContextAsync(string userContext);
    /// <summary>
    /// The timestamp is nullable on both the getter and the setter, so callers must handle a null
    /// result.
    /// </summary>
    Task<DateTimeOffset?> GetLastMasterDataRefreshAsync();
    Task SetLastMasterDataRefreshAsync(DateTimeOffset? lastRefreshDate);
    Task<string> GetDatacenterRegionAsync();
    Task SetDatacenterRegionAsync(string userRegion);
    /// <summary>
    /// The theme accessors are synchronous, unlike the other settings.
    /// </summary>
    string GetUserTheme();
    void SetUserTheme(string userTheme);
    Task<string> GetPrivacyPolicyUrlAsync();
    Task SetPrivacyPolicyUrlAsync(string url);
    Task<string> GetTermsAndConditionsUrlAsync();
    Task SetTermsAndConditionsUrlAsync(string url);
    /// <summary>
    /// Synchronous, unlike most members here.
    /// </summary>
    void ClearUserData();
    void VerifyFreshInstallState();
    Task<string> GetResetPasswordUserTokenAsync();
    Task SetResetPasswordUserTokenAsync(string userToken);
    Task<string> GetLastKnownAppVersionAsync();
    Task SetLastKnownAppVersionAsync(string version);
    Task<bool> GetSchemaMigrationCompletedAsync();
    /// <summary>
    /// The value stored here is the one GetSchemaMigrationCompletedAsync reads back.
    /// </summary>
    Task SetSchemaMigrationCompletedAsync(bool completed);
    /// <summary>
    /// The getter returns a plain bool rather than a nullable one.
    /// </summary>
    Task<bool> GetMasterDataRefreshPendingAsync();
    Task SetMasterDataRefreshPendingAsync(bool pending);
    /// <summary>
    /// Returns a bool and takes no version argument, so the version it compares with comes from the
    /// implementation.
    /// </summary>
    Task<bool> CheckIfAppVersionChangedAsync();
}
