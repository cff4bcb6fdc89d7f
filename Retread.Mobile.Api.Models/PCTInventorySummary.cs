/*
 * Extends a snapshot line with the on-hand quantity, the scanned quantity and weight, and their
 * variances. This class computes none of these values itself.
 */
namespace Retread.Mobile.Api.Models
{
    public class PCTInventorySummary : PCTInventorySnapshotDetail
    {
        public decimal? OnHandQuantity { get; set; }
        public decimal? ScannedQuantity { get; set; }
        public decimal? ScannedWeight { get; set; }
        public decimal? QuantityVariance { get; set; }
        public decimal? WeightVariance { get; set; }
        public decimal? WeightVariancePercent { get; set; }
    }
}
