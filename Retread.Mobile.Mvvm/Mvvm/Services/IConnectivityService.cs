/*
 * Exposes a synchronous connection flag and an async internet check.
 */
namespace Retread.Mobile.Mvvm.Services;

public interface IConnectivityService
{
    bool IsConnected { get; }

    Task<bool> IsInternetAvailableAsync(bool showMessage = true);
}
