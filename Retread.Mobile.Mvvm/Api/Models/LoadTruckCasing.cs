namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A load truck casing.</summary>
    public class LoadTruckCasing : DeliveryCasing
    {
    }
}
