namespace Retread.Mobile.Mvvm.Models;

/// <summary>A casing on a move-casing note (IDeliveryNoteRepository names it; its members join with the move-casing screens).</summary>
public class MoveCasingCasingSummary
{
}
