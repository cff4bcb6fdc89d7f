namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A Move Casing casing.</summary>
    public class MoveCasingCasing : DeliveryCasing
    {
    }
}
