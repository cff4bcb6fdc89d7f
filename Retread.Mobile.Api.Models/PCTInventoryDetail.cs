/*
 * One counted line in a snapshot: a quantity and a weight against an optional PCT
 * brand-pattern-width id and an optional cushion gum id.
 */
namespace Retread.Mobile.Api.Models
{
    public class PCTInventoryDetail : BaseCompleteApiModel
    {
        public long SnapshotId { get; set; }
        public long? PCTBrandPatternWidthId { get; set; }
        public long? CushionGumId { get; set; }
        public decimal Quantity { get; set; }
        public decimal Weight { get; set; }
    }
}
