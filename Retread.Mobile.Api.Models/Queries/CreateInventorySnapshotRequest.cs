using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Creates an inventory snapshot of the given type for a shop.
    /// </summary>
    public class CreateInventorySnapshotRequest
    {
        public long RetreadShopId { get; set; }

        public InventorySnapshotType SnapshotType { get; set; }

        /// <summary>
        /// Account Id is required when the snapshot type is equal to dealer, scrappile or fleet. Otherwise it can be NULL
        /// </summary>
        public long? AccountId { get; set; } = null;
    }
}
