using System.Net.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Compares the installed version with the ones the API supports (GET api/version): it is current
/// when it is at least the minimum. The app names no store to upgrade from, so no upgrade is
/// started. When the API does not answer the version counts as current, so the app starts offline.
/// </summary>
internal class AppUpgradeService(IHttpClientManager httpClientManager, ILogger<AppUpgradeService> logger) : IAppUpgradeService
{
    public async Task<(bool isCurrent, bool upgradeInitiated)> CheckVersion()
    {
        try
        {
            var response = await httpClientManager.Get<APIResponse<VersionInfo>>("api/version");
            var minimum = response.Data?.SelvoLorMobileVersion?.Minimum;
            return (!Version.TryParse(minimum, out var version) || AppInfo.Current.Version >= version, false);
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The app version was not checked");
            return (true, false);
        }
    }
}
