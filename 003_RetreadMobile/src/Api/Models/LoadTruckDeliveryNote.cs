namespace Retread.Mobile.Api.Models
{
    /// <summary>A load truck delivery note.</summary>
    public class LoadTruckDeliveryNote : DeliveryNote
    {
    }
}
