namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// What a work order label shows; WorkOrderNumber is also its barcode.
    /// </summary>
    public class WorkOrderDetail
    {
        public string BillingShop { get; set; }
        public string WorkOrderNumber { get; set; }
        public string AccountLocation { get; set; }
        public string CustomerReferenceNumber { get; set; }
        public bool IsWorkOrderLabel { get; set; }
    }
}
