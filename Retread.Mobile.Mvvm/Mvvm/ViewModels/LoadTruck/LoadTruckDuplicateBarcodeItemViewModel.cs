/*
 * Holds one casing's values for the duplicate barcode list. Master data Ids are already turned
 * into names, and the work order, line and DOT age are preformatted as text; CasingId keeps the
 * casing's identity.
 */
namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>One of the casings that hold a scanned barcode, to pick from.</summary>
public class LoadTruckDuplicateBarcodeItemViewModel : BaseListItemViewModel
{
    public long CasingId { get; set; }
    public string Barcode { get; set; }
    public string ItemCode { get; set; }
    public string AccountLocationName { get; set; }
    public string WorkorderNumberLineNumber { get; set; }
    public string AccountType { get; set; }
    public string TireDetail { get; set; }
    public string RetreadPattern { get; set; }
    public string RetreadWidth { get; set; }
    public string StatusName { get; set; }
    public string DotAge { get; set; }
    public int? Life { get; set; }
}
