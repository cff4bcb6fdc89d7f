/*
 * Whenever the page gets a new binding context, colours the list's selected barcode item light
 * green, using a handler attached once the XAML components exist.
 */
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckProductReturnSummaryView : BaseContentPage
{
    public LoadTruckProductReturnSummaryView()
    {
        InitializeComponent();
        this.BindingContextChanged += LoadTruckProductReturnSummaryView_BindingContextChanged;
    }

    private void LoadTruckProductReturnSummaryView_BindingContextChanged(object? sender, EventArgs e)
    {
        // Skips when the list is null, nothing is selected, or the selection is another type.
        if (ProductReturnListView?.SelectedItem is LoadTruckBarcodeListItemViewModel selectedItem)
        {
            selectedItem.BackgroundColor = Colors.LightGreen;
        }
    }
}
