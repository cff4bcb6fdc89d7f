using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckPlantToPlantTransferSummaryView : BaseContentPage
{
    public LoadTruckPlantToPlantTransferSummaryView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the controls declared in this page's paired XAML markup.
        InitializeComponent();
    }
}
