namespace Retread.Mobile.Mvvm.Models;

/// <summary>A move-casing barcode that more than one casing holds (IDeliveryNoteRepository names it; its members join with the move-casing screens).</summary>
public class MoveCasingsDuplicatedBarcode
{
}
