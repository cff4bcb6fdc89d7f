namespace Retread.Mobile.Api.Models
{
    /// <summary>A load truck casing.</summary>
    public class LoadTruckCasing : DeliveryCasing
    {
    }
}
