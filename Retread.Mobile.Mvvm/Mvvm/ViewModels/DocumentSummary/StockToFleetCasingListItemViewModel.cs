using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Retread.Mobile.Mvvm.ViewModels.DocumentSummary;

/// <summary>A casing of a stock-to-fleet note: its barcode in stock and the new one it takes at the fleet.</summary>
public partial class StockToFleetCasingListItemViewModel : BaseMoveCasingsCasingListItemViewModel
{
    [ObservableProperty] private string _newBarcode;

    public string OldLabel { get; set; }
    public string NewLabel { get; set; }
    public IAsyncRelayCommand<StockToFleetCasingListItemViewModel> ShowItemOptionsCommand { get; set; }
}
