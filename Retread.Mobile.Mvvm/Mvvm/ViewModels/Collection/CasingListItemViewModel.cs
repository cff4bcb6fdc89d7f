/*
 * Holds one casing row's identifiers, tire details and scan state as bindable properties, most
 * generated from the annotated fields by the toolkit's source generator, which needs the class to
 * be partial.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

public partial class CasingListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private long _id;
    /// <summary>
    /// Plain auto-property, so setting it raises no change notification, unlike the generated
    /// properties.
    /// </summary>
    public short? LineNumber { get; set; }
    [ObservableProperty]
    private string _itemCode;
    [ObservableProperty]
    private long _itemCodeId;
    [ObservableProperty]
    private string _rowNumber;
    [ObservableProperty]
    private string _tireSize;
    [ObservableProperty]
    private string _tireBrand;
    [ObservableProperty]
    private string _requestedPattern;
    [ObservableProperty]
    private string _requestedPCTWidth;
    [ObservableProperty]
    private string _tireSeries;
    [ObservableProperty]
    private string _barcode;
    [ObservableProperty]
    private string _rfid;
    [ObservableProperty]
    private bool _isRejected;
    [ObservableProperty]
    private bool _scanned;
    [ObservableProperty]
    private DateTime? _collectedAt;

    /// <summary>
    /// Leaves every field at its default, so callers fill the properties after construction.
    /// </summary>
    public CasingListItemViewModel() { }
}
