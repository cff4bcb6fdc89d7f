using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A load truck delivery note.</summary>
    public class LoadTruckDeliveryNote : DeliveryNote
    {
    }
}
