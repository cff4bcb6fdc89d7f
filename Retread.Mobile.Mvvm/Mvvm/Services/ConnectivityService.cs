using System.Net.Http;
using Microsoft.Maui.Networking;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// IsConnected is the device's network state (Connectivity); the internet counts as available
/// when the API answers too. When it is not, the user is told so unless showMessage is false.
/// </summary>
internal class ConnectivityService(
    IHttpClientManager httpClientManager,
    INavigationService navigationService,
    ILocalizationManager localizationManager) : IConnectivityService
{
    public bool IsConnected => Connectivity.Current.NetworkAccess == NetworkAccess.Internet;

    public async Task<bool> IsInternetAvailableAsync(bool showMessage = true)
    {
        var available = IsConnected && await ApiAnswersAsync();
        if (!available && showMessage)
        {
            await navigationService.ShowDialogAsync(
                localizationManager.GetString(MessageKeys.msgInternetUnavailableDescription),
                localizationManager.GetString(MessageKeys.msgInternetUnavailableTitle));
        }

        return available;
    }

    private async Task<bool> ApiAnswersAsync()
    {
        try
        {
            return (await httpClientManager.Get<APIResponse>("api/version")).IsSuccess;
        }
        catch (HttpRequestException)
        {
            return false;
        }
    }
}
