namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// One service performed on a casing, with its quantity, the shop that did it and who did it.
    /// </summary>
    public class CasingService
    {
        public long CasingId { get; set; }
        public int ServiceId { get; set; }
        public int ServiceQuantity { get; set; }
        public long ServiceShopId { get; set; }
        public long ServiceBy { get; set; }
    }
}
