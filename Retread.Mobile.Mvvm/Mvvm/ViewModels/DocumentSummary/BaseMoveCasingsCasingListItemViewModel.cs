/*
 * Holds the bindable state of one casing row in a list, mostly as toolkit-generated observable
 * properties, plus three plain properties including the casing summary record.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;
using System.Diagnostics.CodeAnalysis;

namespace Retread.Mobile.Mvvm.ViewModels.DocumentSummary;

public partial class BaseMoveCasingsCasingListItemViewModel : BaseListItemViewModel
{
    /// <summary>
    /// Each [ObservableProperty] field makes the toolkit's source generator emit a public property
    /// (Id, ItemCode and so on) that raises change notifications, which is why the class is
    /// partial; assign the generated properties, not the fields, or bound views won't update.
    /// </summary>
    [ObservableProperty]
    private long _id;

    [ObservableProperty]
    private string _itemCode;

    [ObservableProperty]
    private bool _isMountedWheelVisible;

    [ObservableProperty]
    private bool _isRejected;

    [ObservableProperty]
    private bool _isScanned;

    [ObservableProperty]
    private int? _lineNumber;

    [ObservableProperty]
    private string _barcode;

    [ObservableProperty]
    private string _repairTypeText;

    [ObservableProperty]
    private string _requestedPattern;

    [ObservableProperty]
    private string _requestedPCTWidth;

    [ObservableProperty]
    private string _rfid;

    [ObservableProperty]
    private DateTime? _scannedAt;

    [ObservableProperty]
    private int _scannedOrder;

    [ObservableProperty]
    private string _tireBrand;

    [ObservableProperty]
    private string _tireSeries;

    [ObservableProperty]
    private string _tireSize;

    [ObservableProperty]
    private string _finishedGoodItemTwoOrThreePartCode;

    /// <summary>
    /// Unlike the fields above, these auto-properties raise no change notification, so a bound view
    /// won't refresh if they change after binding.
    /// </summary>
    public string FinishedGood { get; set; }

    public string TirePatternName { get; set; }

    public MoveCasingCasingSummary Casing { get; set; }
}
