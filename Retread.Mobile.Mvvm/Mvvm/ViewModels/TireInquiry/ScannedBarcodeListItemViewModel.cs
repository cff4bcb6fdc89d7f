using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.TireInquiry;

/// <summary>
/// One scanned barcode: looked up while IsProcessing, then either its casing (valid) or the
/// message telling why there is none.
/// </summary>
public partial class ScannedBarcodeListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private bool _isProcessing;

    [ObservableProperty]
    private string? _barcode;

    [ObservableProperty]
    private bool _isValid;

    [ObservableProperty]
    private string? _statusMessage;

    [ObservableProperty]
    private int _entryNumber;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(TireSizeBrandPattern), nameof(RetreadPatternWidth))]
    private TireInquiryCasingSummary? _casing;

    public string? TireSizeBrandPattern => Casing == null ? null : string.Join(" ", new[] { Casing.TireSize, Casing.TireBrand, Casing.TireSeries }.Where(x => !string.IsNullOrEmpty(x)));

    public string? RetreadPatternWidth => Casing?.RetreadPatternWidth;
}
