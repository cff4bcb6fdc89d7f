using System.Collections.ObjectModel;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// The documents of one type on the receiving summary; Key is the type's name.
/// </summary>
public class GroupedReceivingDocument(string key, IEnumerable<ReceivingDocumentListItemViewModel> documents)
    : ObservableCollection<ReceivingDocumentListItemViewModel>(documents)
{
    public string Key { get; } = key;
}
