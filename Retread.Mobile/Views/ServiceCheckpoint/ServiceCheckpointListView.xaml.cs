/*
 * Page code-behind that hands the navigation service to the base page, then builds the controls
 * declared in its XAML.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointListView : BaseContentPage
{
    public ServiceCheckpointListView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
    }
}
