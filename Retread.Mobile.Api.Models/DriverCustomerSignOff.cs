/*
 * Holds the driver's and the customer's names and signature bytes, captured when one delivery note
 * is signed off.
 */
namespace Retread.Mobile.Api.Models
{
    public class DriverCustomerSignOff: BaseApiModel
    {
        public long DeliveryNoteId { get; set; }
        public string DriverName { get; set; }
        public byte[] DriverSignature { get; set; }
        public string CustomerName { get; set; }
        public byte[] CustomerSignature { get; set; }
    }
}
