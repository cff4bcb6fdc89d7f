using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// One barcode of a load-truck note: while it is checked (IsProcessing), refused (not IsValid,
/// with the reason, and the casings to choose from when several hold the barcode), or the casing
/// on the note.
/// </summary>
public partial class LoadTruckBarcodeListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private bool _isProcessing;

    [ObservableProperty]
    private string _barcode;

    [ObservableProperty]
    private bool _isValid = true;

    [ObservableProperty]
    private string _statusMessage;

    [ObservableProperty]
    private bool _containsDuplicateCasings;

    [ObservableProperty]
    private bool _isRejected;

    [ObservableProperty]
    private bool _isScanned;

    [ObservableProperty]
    private bool _isMountedWheelVisible;

    [ObservableProperty]
    private string _itemCode;

    [ObservableProperty]
    private short? _lineNumber;

    [ObservableProperty]
    private string _tireSizeBrandSeries;

    [ObservableProperty]
    private string _requestedPattern;

    [ObservableProperty]
    private string _requestedPCTWidth;

    [ObservableProperty]
    private string _repairTypeText;

    [ObservableProperty]
    private string _accountLocationName;

    /// <summary>The casing on the note; null while the barcode is checked or when it was refused.</summary>
    public LoadTruckCasingSummary Casing { get; private set; }

    /// <summary>The casings that hold the barcode, when it was refused for not being unique.</summary>
    public List<DeliveryNoteCasing> DuplicateCasings { get; set; } = [];

    public void Load(LoadTruckCasingSummary casing)
    {
        Casing = casing;
        Barcode = casing.Barcode;
        IsValid = true;
        StatusMessage = null;
        ContainsDuplicateCasings = false;
        DuplicateCasings = [];
        IsRejected = casing.IsRejected;
        IsScanned = casing.IsScanned;
        IsMountedWheelVisible = casing.IsMountedWheel;
        ItemCode = casing.ItemCode;
        LineNumber = casing.LineNumber;
        TireSizeBrandSeries = string.Join(" ", new[] { casing.TireSize, casing.TireBrand, casing.TireSeries }.Where(x => !string.IsNullOrWhiteSpace(x)));
        RequestedPattern = casing.RequestedPattern;
        RequestedPCTWidth = casing.RequestedPCTWidth;
        RepairTypeText = casing.RepairTypeText;
        AccountLocationName = casing.AccountLocationName;
    }

    /// <summary>Marks the barcode refused, with the reason shown under it.</summary>
    public void Refuse(string statusMessage, List<DeliveryNoteCasing> duplicateCasings = null)
    {
        IsValid = false;
        StatusMessage = statusMessage;
        DuplicateCasings = duplicateCasings ?? [];
        ContainsDuplicateCasings = DuplicateCasings.Count > 0;
    }
}
