/*
 * Holds the bindable state of one casing row in a delivery list. Each [ObservableProperty] field
 * gets a generated public property that raises a change notification when its value changes, so
 * bound views refresh.
 */
using Retread.Mobile.Mvvm.Models;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.ViewModels.Delivery;

public partial class DeliveryCasingListItemViewModel : BaseListItemViewModel
{
    #region -- Observable Properties --

    [ObservableProperty]
    private long _id;

    [ObservableProperty]
    private string _itemCode;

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
    private bool _isScanned;

    /// <summary>
    /// Nullable, so a row can carry no scan time at all.
    /// </summary>
    [ObservableProperty]
    private DateTime? _scannedAt;

    [ObservableProperty]
    private string _lineNumber;

    [ObservableProperty]
    private bool _isDelivered;

    [ObservableProperty]
    private string _repairTypeText;

    #endregion // Observable Properties

    #region -- Non-Observable Properties --

    /// <summary>
    /// A plain auto-property: assigning it raises no change notification, so views bound to it
    /// won't refresh when it is reassigned.
    /// </summary>
    public CasingSummary Casing { get; set; }

    #endregion // Non-Observable Properties
}
