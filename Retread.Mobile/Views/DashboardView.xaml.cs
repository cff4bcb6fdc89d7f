/*
 * Dashboard page built by InitializeComponent; the navigation service is passed to the base page.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views;

public partial class DashboardView : BaseContentPage
{
    public DashboardView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
