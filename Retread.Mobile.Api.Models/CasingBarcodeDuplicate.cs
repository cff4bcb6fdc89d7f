namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Describes another casing that already uses the same barcode, with enough work order, account
    /// and shop detail to show where it is.
    /// </summary>
    public class CasingBarcodeDuplicate
    {
        public long CasingId { get; set; }
        public string Barcode { get; set; }
        public long WorkOrderId { get; set; }
        public int WorkOrderNumber { get; set; }
        public int WorkOrderLine { get; set; }
        public string AccountName { get; set; }
        public string AccountLocationName { get; set; }
        public string AccountNumber { get; set; }
        public string RetreadShopName { get; set; }
    }
}
