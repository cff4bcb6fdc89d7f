namespace Retread.Mobile.Api.Models
{
    /// <summary>A Move Casing casing.</summary>
    public class MoveCasingCasing : DeliveryCasing
    {
    }
}
