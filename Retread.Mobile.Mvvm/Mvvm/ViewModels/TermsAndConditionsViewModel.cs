/*
 * Shows the terms and conditions by exposing an address read from the settings service whenever
 * the page is navigated to, after setting the localized page title.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// The terms and conditions, shown from the address the signed-in user's context gave.
/// </summary>
public partial class TermsAndConditionsViewModel : BaseViewModel
{
    private readonly ISettingsService _settingsService;

    [ObservableProperty]
    private string _url;

    public TermsAndConditionsViewModel(INavigationService navigationService, ILocalizationManager localizationManager, ISettingsService settingsService)
        : base(navigationService, localizationManager)
    {
        _settingsService = settingsService;
    }

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        PageTitle = LocalizationManager.GetString(MessageKeys.TermsAndConditions);
        // The address is fetched on every navigation, before the base handler runs, so a changed
        // setting shows up each time the page opens.
        Url = await _settingsService.GetTermsAndConditionsUrlAsync();
        return await base.OnNavigatingTo(parameter);
    }
}
