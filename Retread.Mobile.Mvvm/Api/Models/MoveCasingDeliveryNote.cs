using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A Move Casing delivery note.</summary>
    public class MoveCasingDeliveryNote : DeliveryNote
    {
    }
}
