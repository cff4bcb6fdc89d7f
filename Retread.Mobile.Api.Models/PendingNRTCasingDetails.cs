/*
 * Bundles a casing with its work order number and its claim.
 */
namespace Retread.Mobile.Api.Models
{
    public class PendingNRTCasingDetails
    {
        public Casing Casing { get; set; }
        public int WorkOrderNumber { get; set; }
        public Claim Claim { get; set; }
    }
}
