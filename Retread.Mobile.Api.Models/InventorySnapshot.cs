/*
 * Describes one inventory snapshot for a shop: its status and type, an optional reference number
 * and account, who created it, and the scanned quantity and weight totals.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class InventorySnapshot : BaseActiveApiModel
    {
        public long RetreadShopId { get; set; }
        public InventorySnapshotStatus SnapshotStatus { get; set; }
        public InventorySnapshotType SnapshotType { get; set; }
        public int? ReferenceNumber { get; set; }
        public long? AccountId { get; set; }
        public string CreatedByName { get; set; }
        public decimal ScannedDetailQuantity { get; set; }
        public decimal? ScannedDetailWeight { get; set; }
        /// <summary>
        /// The last download time is stored as a nullable count of ticks rather than as a DateTime
        /// value.
        /// </summary>
        public long? LastDownloadDateTicks { get; set; }
        public bool OnlyProductionTransferredTires { get; set; }
    }
}
