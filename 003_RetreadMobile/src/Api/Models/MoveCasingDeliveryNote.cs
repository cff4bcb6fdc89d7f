namespace Retread.Mobile.Api.Models
{
    /// <summary>A Move Casing delivery note.</summary>
    public class MoveCasingDeliveryNote : DeliveryNote
    {
    }
}
