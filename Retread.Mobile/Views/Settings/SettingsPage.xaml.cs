/*
 * Builds the settings page from its view model and logger, loads its XAML, then binds the page to
 * that view model.
 */
using Microsoft.Extensions.Logging;
using Retread.Mobile.Mvvm.ViewModels.Settings;
using Retread.Mobile.Mvvm.Models.Settings;
using Retread.Mobile.Controls;

namespace Retread.Mobile.Views.Settings;

public partial class SettingsPage : BaseContentPage
{
    public SettingsPage(SettingsViewModel settingsViewModel, ILogger<SettingsPage> logger) : base(settingsViewModel, logger)
    {
        ArgumentNullException.ThrowIfNull(settingsViewModel, nameof(settingsViewModel));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        InitializeComponent();

        // The binding context and viewModel both refer to the same settings view model instance.
        BindingContext = viewModel = settingsViewModel;
    }
}
