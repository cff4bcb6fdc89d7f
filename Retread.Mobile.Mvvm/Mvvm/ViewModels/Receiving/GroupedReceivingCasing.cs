using System.Collections.ObjectModel;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// The casings of one document in one state (scanned, not scanned, previously received).
/// </summary>
public class GroupedReceivingCasing(string groupLabel, IEnumerable<ReceivingBarcodeListItemViewModel> casings)
    : ObservableCollection<ReceivingBarcodeListItemViewModel>(casings)
{
    public string GroupLabel { get; } = groupLabel;
}
