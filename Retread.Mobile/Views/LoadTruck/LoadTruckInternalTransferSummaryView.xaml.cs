/*
 * Page that hands its navigation service to the base page, then builds its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckInternalTransferSummaryView : BaseContentPage
{
    public LoadTruckInternalTransferSummaryView(INavigationService navigationService) : base(navigationService)
    {
        // Creates the controls declared in this page's XAML markup.
        InitializeComponent();
    }
}
