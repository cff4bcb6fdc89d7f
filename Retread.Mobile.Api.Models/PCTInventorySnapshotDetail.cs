/*
 * One snapshot line for a shop. It is tied to an optional PCT brand-pattern-width item or cushion
 * gum item and to the favorite mapping for that item. It holds the computer-recorded stock level
 * and average weight.
 */
namespace Retread.Mobile.Api.Models
{
    public class PCTInventorySnapshotDetail : BaseActiveApiModel
    {
        public long SnapshotId { get; set; }
        public long RetreadShopId { get; set; }
        public long? PCTBrandPatternWidthId { get; set; }
        public long? RetreadShopFavoritePCTMappingId { get; set; }
        public long? CushionGumId { get; set; }
        public long? RetreadShopFavoriteCushionGumMappingId { get; set; }
        public decimal? ComputerStockLevel { get; set; }
        public decimal? ComputerAverageWeight { get; set; }
    }
}
