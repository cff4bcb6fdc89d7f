/*
 * Holds one row of the duplicate-barcode list: the casing's old barcode, the new barcode it is to
 * take, and display text. It also carries the casing summary that the list view model checks and
 * uploads.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>A casing whose new barcode other casings hold, until it is given another.</summary>
public partial class MoveCasingsDuplicateBarcodeListItemViewModel : BaseListItemViewModel
{
    /// <summary>
    /// The list sets this to true once a replacement barcode uploads. After that it ignores taps on
    /// the row and lets Done close.
    /// </summary>
    [ObservableProperty] private bool _isReconciled;
    [ObservableProperty] private string _newBarcode;

    public string OldBarcode { get; set; }
    public int SequenceNumber { get; set; }
    public string TireSize { get; set; }
    public string TireBrand { get; set; }
    public string RetreadSummary { get; set; }
    public string FinishedGoodsCode { get; set; }
    public string DotAge { get; set; }
    public string DuplicateSummary { get; set; }
    public MoveCasingCasingSummary Casing { get; set; }
}
