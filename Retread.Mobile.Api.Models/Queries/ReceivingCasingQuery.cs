namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Looks up one casing for receiving by business key or barcode within a shop.
    /// </summary>
    public class ReceivingCasingQuery
    {
        /// <summary>
        /// This is the business key for the casing
        /// </summary>
        public long? CasingId { get; set; }

        /// <summary>
        /// The Casing Barcode
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// This is the business key for the RetreadShop. It's used to check the destination of the LTC matches the shop
        /// for the given delivery note. 
        /// </summary>
        public long RetreadShopId { get; set; }
    }
}
