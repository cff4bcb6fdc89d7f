/*
 * Holds the collector's and customer's names and signature bytes for one work order. Every part is
 * nullable, so either signature may be missing. It has no IsActive, since it derives from
 * BaseApiModel.
 */
namespace Retread.Mobile.Api.Models
{
    public class CollectorCustomerSignOff : BaseApiModel
    {
        public long WorkOrderId { get; set; }
        public string? CollectorName { get; set; }
        public byte[]? CollectorSignature { get; set; }
        public string? CustomerName { get; set; }
        public byte[]? CustomerSignature { get; set; }
    }
}
