/*
 * One casing line under a pending header, linked by HeaderId, with a disposition id, a scan flag
 * and a claim.
 */
namespace Retread.Mobile.Api.Models
{
    public class PendingNRTDetail : BaseActiveApiModel
    {
        public long HeaderId { get; set; }
        public Casing Casing { get; set; }
        public int DispositionId { get; set; }
        public bool IsScanned { get; set; }
        public Claim Claim { get; set; }
    }
}
