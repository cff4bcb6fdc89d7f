/*
 * A XAML-built page that hands its navigation service to the base page.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Settings;

public partial class SettingsPage : BaseContentPage
{
    /// <summary>
    /// The base constructor runs first, then InitializeComponent builds the XAML content.
    /// </summary>
    public SettingsPage(INavigationService navigationService) : base(navigationService)
    { InitializeComponent(); }
}
