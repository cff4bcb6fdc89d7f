namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>One of the casings that hold a barcode scanned onto a move-casing note.</summary>
public class RetreaderToRetreaderDuplicateBarcodeItemViewModel : BaseListItemViewModel
{
    public long CasingId { get; set; }
    public string Barcode { get; set; }
    public string ItemCode { get; set; }
    public string AccountLocationName { get; set; }
    public string WorkorderNumberLineNumber { get; set; }
    public string AccountType { get; set; }
    public string TireDetail { get; set; }
    public string TreadDesignOrStatus { get; set; }
    public string DotAge { get; set; }
    public int? Life { get; set; }
}
