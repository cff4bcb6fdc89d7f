using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

/// <summary>
/// A scanned tire of an audit: processing while the server checks it, then valid (the audit's
/// tire) or invalid with the reason; an invalid scan of a barcode that several tires carry is
/// resolved by picking one of them (Duplicates).
/// </summary>
public partial class CasingSummaryListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty] private TireInventorySnapshotDetail _detail = null!;
    [ObservableProperty] private List<TireInventorySnapshotDetail> _duplicates = [];
    [ObservableProperty] private bool _isProcessing;
    [ObservableProperty] private bool _isValid = true;
    [ObservableProperty] private string _statusMessage = null!;
    [ObservableProperty] private bool _isResolveLabelVisible;
    [ObservableProperty] private string _barcode = null!;
    [ObservableProperty] private string _itemCode = null!;
    [ObservableProperty] private int _scannedOrder;
    [ObservableProperty] private string _grade = null!;
    [ObservableProperty] private string _tireSize = null!;
    [ObservableProperty] private string _tireBrand = null!;
    [ObservableProperty] private string _tirePattern = null!;
    [ObservableProperty] private string _rpoLabel = null!;
    [ObservableProperty] private string _retreadPattern = null!;
    [ObservableProperty] private string _retreadWidth = null!;
}
