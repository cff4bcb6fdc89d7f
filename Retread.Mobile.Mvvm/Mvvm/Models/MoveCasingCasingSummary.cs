namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A casing on a move-casing note, with the names a list row shows: for stock to fleet the new
/// barcode it takes at the fleet, for a retreader export its location, tread design and finished
/// good code.
/// </summary>
public class MoveCasingCasingSummary : CasingSummary
{
    public string NewBarcode { get; set; }
    public string AccountLocation { get; set; }
    public string TreadDesign { get; set; }
    public string FinishedGoodItemTwoOrThreePartCode { get; set; }
    public bool IsMountedWheel { get; set; }
}
