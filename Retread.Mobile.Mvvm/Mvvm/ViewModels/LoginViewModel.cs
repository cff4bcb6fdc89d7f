/*
 * Signs the user in and then prepares the app for that user before leaving the login page.
 * Translations for the user's language load first, then master data downloads if needed, then
 * feature toggles initialize, and finally the root changes to the dashboard. The login command
 * drives these steps in that order. The download step stores its cancellation source in
 * _loginCancellation and clears it in finally, so the cancel command only has an effect while a
 * download is running. A cancelled or failed download signs the user out again and leaves the
 * login page usable.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// Sign-in. A signed-in user gets the texts of the user's language and, when the device needs
/// them, the master data, whose download shows its progress and can be cancelled (which signs the
/// user out again); then the dashboard. An expired password goes to the update-password page.
/// </summary>
public partial class LoginViewModel : BaseViewModel
{
    private readonly IUserSessionService _userSessionService;
    private readonly IMasterDataService _masterDataService;
    private readonly IFeatureToggleService _featureToggleService;
    /// <summary>
    /// Non-null only while DownloadMasterDataAsync runs; outside that window it is null and
    /// CancelLogin does nothing.
    /// </summary>
    private CancellationTokenSource? _loginCancellation;

    [ObservableProperty] private string _username;
    [ObservableProperty] private string _password;
    [ObservableProperty] private bool _enableLogin = true;
    /// <summary>
    /// True only for the length of a master-data download, in step with _loginCancellation.
    /// </summary>
    [ObservableProperty] private bool _enableCancel;
    [ObservableProperty] private string _statusText;
    [ObservableProperty] private string _usernamePromptText;
    [ObservableProperty] private string _passwordPromptText;
    [ObservableProperty] private string _loginText;
    [ObservableProperty] private string _termsAndConditionsLabelText;
    [ObservableProperty] private string _termsAndConditionsText;
    [ObservableProperty] private string _pleaseSeeOurText;
    [ObservableProperty] private string _privacyPolicyText;
    [ObservableProperty] private string _copyrightText;
    [ObservableProperty] private string _appVersionInfo;

    public LoginViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IUserSessionService userSessionService,
        IMasterDataService masterDataService,
        IFeatureToggleService featureToggleService) : base(navigationService, localizationManager)
    {
        _userSessionService = userSessionService;
        _masterDataService = masterDataService;
        _featureToggleService = featureToggleService;
    }

    /// <summary>
    /// Every navigation to the page reads the labels again, so they match whatever translations are
    /// loaded at that moment.
    /// </summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        UsernamePromptText = LocalizationManager.GetString(MessageKeys.EnterUsername);
        PasswordPromptText = LocalizationManager.GetString(MessageKeys.EnterPassword);
        LoginText = LocalizationManager.GetString(MessageKeys.Login);
        TermsAndConditionsLabelText = LocalizationManager.GetString(MessageKeys.ByContinuingYouAgreeToOur);
        TermsAndConditionsText = LocalizationManager.GetString(MessageKeys.TermsAndConditions);
        PleaseSeeOurText = LocalizationManager.GetString(MessageKeys.PleaseSeeOur);
        PrivacyPolicyText = LocalizationManager.GetString(MessageKeys.PrivacyPolicy);
        CopyrightText = LocalizationManager.GetString(MessageKeys.CopyrightYears);
        // The localized label, a space, then the version string from AppInfo.
        AppVersionInfo = $"{LocalizationManager.GetString(MessageKeys.AppVersion)} {AppInfo.Current.VersionString}";
        return base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task LoginAsync()
    {
        // Busy is set before the first await; every return path below clears it again.
        IsBusy = true;
        StatusText = LocalizationManager.GetString(MessageKeys.ValidatingUser);
        var result = await _userSessionService.LoginAsync(Username, Password);
        if (result != LoginResult.Success)
        {
            // Any other failure result, including unknown ones, shows the invalid-credentials
            // text.
            StatusText = LocalizationManager.GetString(result switch
            {
                LoginResult.PasswordExpired => MessageKeys.PasswordExpired,
                LoginResult.NoConnection => MessageKeys.NoInternetConnection,
                _ => MessageKeys.InvalidCredentialsUserLoginPage,
            });
            // Busy is cleared before the update-password page is pushed, so the login page is not
            // left busy underneath it.
            IsBusy = false;
            if (result == LoginResult.PasswordExpired)
                await NavigationService.PushAsync<UpdatePasswordViewModel>();

            return;
        }

        // Translations switch to the signed-in user's language before the download, so its
        // progress text is read in that language.
        await LocalizationManager.InitializeTranslationsAsync(_userSessionService.CurrentUserContext.User.LanguageCode);
        // False means the download was cancelled or the server was unreachable; the session just
        // opened is closed, so the user stays on this page signed out.
        if (!await DownloadMasterDataAsync())
        {
            await _userSessionService.LogoutAsync();
            IsBusy = false;
            return;
        }

        await _featureToggleService.InitializeAsync();
        // Cleared before leaving, so the password is not still in the field if this page is shown
        // again.
        Password = string.Empty;
        StatusText = string.Empty;
        await NavigationService.ChangeRootAsync<DashboardViewModel>();
        IsBusy = false;
    }

    [RelayCommand]
    private void CancelLogin() => _loginCancellation?.Cancel();

    [RelayCommand]
    private Task GoToTermsAndConditionsAsync() => NavigationService.PushAsync<TermsAndConditionsViewModel>();

    [RelayCommand]
    private Task GoToPrivacyPolicyAsync() => NavigationService.PushAsync<PrivacyPolicyViewModel>();

    /// <summary>
    /// Downloads the master data when the device needs it, showing each set as it comes; false when
    /// it was cancelled or the server could not be reached.
    /// </summary>
    private async Task<bool> DownloadMasterDataAsync()
    {
        if (!await _masterDataService.DataRefreshRequiredAsync())
            return true;

        // The same source is owned by the using and exposed through the field. The finally block
        // nulls the field before the using disposes the source at method end, so CancelLogin never
        // reaches a disposed source.
        using var cancellation = _loginCancellation = new CancellationTokenSource();
        EnableCancel = true;
        // Read once, so each progress callback only formats the text.
        var downloading = LocalizationManager.GetString(MessageKeys.Downloadingmasterdata);
        try
        {
            await _masterDataService.RefreshMasterDataAsync(
                _userSessionService.CurrentUserContext,
                (text, step, count) => StatusText = $"{downloading}: {text} ({step}/{count})",
                cancellation.Token);
            return true;
        }
        catch (OperationCanceledException)
        {
            // No stale progress is left on screen; the caller then signs the user out.
            StatusText = string.Empty;
            return false;
        }
        catch (HttpRequestException)
        {
            // This message stays visible after the sign-out that follows.
            StatusText = LocalizationManager.GetString(MessageKeys.NoInternetConnection);
            return false;
        }
        finally
        {
            EnableCancel = false;
            _loginCancellation = null;
        }
    }
}
