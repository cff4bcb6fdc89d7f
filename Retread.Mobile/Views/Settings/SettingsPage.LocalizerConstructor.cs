/*
 * Builds the settings page from the injected view model and string localizer, applies the app
 * theme to it, and navigates back when cancel is clicked.
 */
using CommunityToolkit.Maui.Markup.LeftToRight;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Mvvm.ViewModels.Settings;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;
using Retread.Mobile.Mvvm.Views.Helpers;
using Microsoft.Extensions.Localization;
using CommunityToolkit.Maui.Layouts;

namespace Retread.Mobile.Views.Settings;

public partial class SettingsPage : BaseContentPage
{
    public SettingsPage(SettingsViewModel viewModel, IStringLocalizer<Strings.RetreadStrings> stringLocalizer)
        : base(viewModel, stringLocalizer)
    {
        InitializeComponent();
        // The as cast gives null if the base holds another view model type.
        var vm = this.ViewModel as SettingsViewModel;

        ApplyAppTheme(vm);
    }

    /// <summary>
    /// Event handlers must return void, so the navigation task is awaited inside the handler.
    /// </summary>
    async void OnCancelClicked(object sender, System.EventArgs e)
    {
        await this.ViewModel.NavigateBackAsync();
    }
}
