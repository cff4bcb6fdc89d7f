/*
 * Version check returning two flags: current, and upgrade initiated.
 */
namespace Retread.Mobile.Mvvm.Services;

public interface IAppUpgradeService
{
    Task<(bool isCurrent, bool upgradeInitiated)> CheckVersion();
}
