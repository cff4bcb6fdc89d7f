using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckPlantToPlantTransferSummaryView : BaseContentPage
{
    public LoadTruckPlantToPlantTransferSummaryView(INavigationService navigationService)
        : base(navigationService)
    {
        // The list's CasingListItem is the barcode cell built in code; the XAML reads it.
        Resources.Add("CasingListItem", new DataTemplate(CreateBarcodeListItemCell));
        // Builds the controls declared in this page's paired XAML markup.
        InitializeComponent();
    }
}
