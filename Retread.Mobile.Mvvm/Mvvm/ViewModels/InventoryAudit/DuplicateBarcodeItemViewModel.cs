/*
 * Holds the display fields for one entry in a duplicate-barcode list. Each private field marked
 * ObservableProperty gets a public property with change notification, generated by the
 * CommunityToolkit source generator.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

public partial class DuplicateBarcodeItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private string _barcode;

    [ObservableProperty]
    private string _itemCode;

    [ObservableProperty]
    private string _tireSize;

    [ObservableProperty]
    private string _tireBrand;

    [ObservableProperty]
    private string _tirePattern;

    [ObservableProperty]
    private string _retreadPattern;

    [ObservableProperty]
    private string _retreadWidth;

    [ObservableProperty]
    private string _dotAge;

    [ObservableProperty]
    private string _accountType;

    [ObservableProperty]
    private int? _life;

    /// <summary>
    /// Joins the two nullable numbers with a hyphen, and a null part becomes empty text. For
    /// example, 1200 and 3 give "1200-3", and two nulls give "-".
    /// </summary>
    public string WorkorderNumberLineNumber => $"{WorkOrderNumber}-{LineNumber}";

    [ObservableProperty]
    private string _rpoLabel;

    [ObservableProperty]
    private long _casingId;

    /// <summary>
    /// This and the same attribute on _lineNumber raise a change for WorkorderNumberLineNumber, so
    /// bound views refresh the combined text when either part changes.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(WorkorderNumberLineNumber))]
    private int? _workOrderNumber;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(WorkorderNumberLineNumber))]
    private short? _lineNumber;

    [ObservableProperty]
    private string _accountName;

    [ObservableProperty]
    private string _accountLocationName;
}
