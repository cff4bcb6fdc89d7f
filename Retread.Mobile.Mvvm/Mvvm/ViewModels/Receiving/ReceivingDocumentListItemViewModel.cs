using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.Receiving;

/// <summary>
/// One document card of the receiving summary. ReceivedCasings counts the casings received before
/// and those scanned in this session.
/// </summary>
public partial class ReceivingDocumentListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty] private ReceivingSessionDocument _document = new();
    [ObservableProperty] private string? _documentTypeLabel;
    [ObservableProperty] private int _receivedCasings;
}
