/*
 * Holds one row of the duplicate-barcode picker: the casing identifier plus display fields. The
 * toolkit turns each attributed field into a public property that raises change notifications when
 * set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

public partial class ServiceCheckpointDuplicateBarcodeItemViewModel : BaseListItemViewModel
{
    /// <summary>
    /// A plain property with no change notification; it records which casing the row stands for.
    /// </summary>
    public long CasingId { get; set; }

    [ObservableProperty]
    private string _barcode;

    [ObservableProperty]
    private string _itemCode;

    [ObservableProperty]
    private string _dotAge;

    [ObservableProperty]
    private int? _life;

    [ObservableProperty]
    private string _status;

    [ObservableProperty]
    private string _workorderNumberLineNumber;

    [ObservableProperty]
    private string _accountLocationName;

    [ObservableProperty]
    private string _tireDetail;
}
