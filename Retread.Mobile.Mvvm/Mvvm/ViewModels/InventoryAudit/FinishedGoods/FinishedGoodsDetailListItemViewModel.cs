/*
 * Holds one finished-goods row of an inventory audit as bindable properties, which the toolkit
 * source generator exposes with change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsDetailListItemViewModel : BaseListItemViewModel
{
    /// <summary>
    /// Joins the two numbers with a hyphen: 1234 and 2 give "1234-2", and a null part renders
    /// empty, giving "1234-".
    /// </summary>
    public string WorkorderNumberLineNumber => $"{WorkOrderNumber}-{LineNumber}";

    [ObservableProperty]
    private string _barcode;

    /// <summary>
    /// Changing either number also notifies the combined property, which has no notification of its
    /// own.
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

    [ObservableProperty]
    private string _scannedBy;

    [ObservableProperty]
    private DateTime? _scannedAt;

    [ObservableProperty]
    private DateTime? _productionDate;

    [ObservableProperty]
    private bool _isScanned;
}
