/*
 * Page code-behind that hands its navigation service to the base page and loads its XAML-defined
 * layout.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointPrinterSettingsView : BaseContentPage
{
    public ServiceCheckpointPrinterSettingsView(
        INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the controls declared in XAML; without this call the page stays empty.
        InitializeComponent();
    }
}
