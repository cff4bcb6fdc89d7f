using System.Globalization;
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// The start screen. It checks the install and the app version, restores the session of the last
/// signed-in user with that user's texts and feature toggles, and goes on to the dashboard, or to
/// the sign-in when nobody is signed in. An app older than the API supports goes no further.
/// </summary>
public partial class SplashViewModel : BaseViewModel
{
    private readonly ISettingsService _settingsService;
    private readonly IAppUpgradeService _appUpgradeService;
    private readonly IUserSessionService _userSessionService;
    private readonly IFeatureToggleService _featureToggleService;
    private readonly IMasterDataService _masterDataService;
    private readonly IUserSettingsService _userSettingsService;

    [ObservableProperty]
    private string _loginStateLabel;

    public SplashViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        ISettingsService settingsService,
        IAppUpgradeService appUpgradeService,
        IUserSessionService userSessionService,
        IFeatureToggleService featureToggleService,
        IMasterDataService masterDataService,
        IUserSettingsService userSettingsService) : base(navigationService, localizationManager)
    {
        _settingsService = settingsService;
        _appUpgradeService = appUpgradeService;
        _userSessionService = userSessionService;
        _featureToggleService = featureToggleService;
        _masterDataService = masterDataService;
        _userSettingsService = userSettingsService;
    }

    public override async Task OnNavigatedTo()
    {
        IsBusy = true;
        LoginStateLabel = LocalizationManager.GetString(MessageKeys.CheckingLoginState);

        _settingsService.VerifyFreshInstallState();
        await _settingsService.CheckIfAppVersionChangedAsync();
        await _masterDataService.CheckAndHandleSchemaMigrationRefreshAsync();
        var (isCurrent, _) = await _appUpgradeService.CheckVersion();

        var restored = await _userSessionService.InitializeUserSessionAsync();
        await LocalizationManager.InitializeTranslationsAsync(restored ? await UserLanguageAsync() : CultureInfo.CurrentUICulture.Name);
        if (!isCurrent)
        {
            LoginStateLabel = LocalizationManager.GetString(MessageKeys.UnsupportedApplication);
            await NavigationService.ShowDialogAsync(LoginStateLabel, LocalizationManager.GetString(MessageKeys.UpdateApplication));
            return;
        }

        if (restored)
        {
            await RefreshPendingMasterDataAsync();
            await _featureToggleService.InitializeAsync();
            await NavigationService.ChangeRootAsync<DashboardViewModel>();
        }
        else
        {
            await NavigationService.ChangeRootAsync<LoginViewModel>();
        }

        await base.OnNavigatedTo();
    }

    /// <summary>
    /// The language the user chose in the settings, else the user's language.
    /// </summary>
    private async Task<string> UserLanguageAsync()
    {
        var user = _userSessionService.CurrentUserContext.User;
        var language = await _userSettingsService.GetLanguageSettingAsync(user.Id);
        return string.IsNullOrEmpty(language) ? user.LanguageCode : language;
    }

    /// <summary>
    /// A refresh left unfinished, or asked for by a schema change, runs now; without the server the
    /// data of the last refresh is used.
    /// </summary>
    private async Task RefreshPendingMasterDataAsync()
    {
        if (!await _masterDataService.DataRefreshRequiredAsync())
            return;

        try
        {
            await _masterDataService.RefreshMasterDataAsync(_userSessionService.CurrentUserContext, (text, _, _) => LoginStateLabel = text);
        }
        catch (HttpRequestException)
        {
            LoginStateLabel = LocalizationManager.GetString(MessageKeys.NoInternetConnection);
        }
    }
}
