using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Holds login state. CurrentUserContext is the RetreadContext that
/// IMasterDataService.RefreshMasterDataAsync takes.
/// </summary>
public interface IUserSessionService
{
    Task<bool> InitializeUserSessionAsync();
    /// <summary>
    /// Returns a LoginResult, not a bool like ResetPasswordAsync.
    /// </summary>
    Task<LoginResult> LoginAsync(string username, string password);
    /// <summary>
    /// Takes only the new password and no username, so the user comes from state the service holds.
    /// </summary>
    Task<bool> ResetPasswordAsync(string password);
    Task LogoutAsync();

    /// <summary>
    /// Get-only, so callers cannot replace the context directly.
    /// </summary>
    RetreadContext CurrentUserContext { get; }

    /// <summary>
    /// Checks whether the user has access to the specified feature.
    /// </summary>
    /// <param name="featureKey">The name of the feature.</param>
    /// <returns>whether the user has access.</returns>
    bool UserHasAccess(string featureKey);

    /// <summary>
    /// Checks whether the user has access to the specified feature and operation.
    /// </summary>
    /// <param name="featureKey">The name of the feature.</param>
    /// <param name="operationKey">the name of the operation type.</param>
    /// <returns>whether the user has access.</returns>
    bool UserHasAccess(string featureKey, string operationKey);

    /// <summary>
    /// Resets the app by clearing all data and logging the user out.
    /// </summary>
    Task ClearData();
}
