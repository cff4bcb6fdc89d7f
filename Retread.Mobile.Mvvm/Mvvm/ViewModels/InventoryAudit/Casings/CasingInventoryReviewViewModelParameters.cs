/*
 * Plain property bag carrying the services, shop, snapshot and snapshot type for a casing
 * inventory review view model; it has no logic or validation.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings
{
    public class CasingInventoryReviewViewModelParameters
    {
        public IInventorySnapshotService SnapshotService { get; set; }
        public ICachedMasterDataProvider CachedMasterData { get; set; }
        public RetreadShop Site { get; set; }
        public InventorySnapshot Snapshot { get; set; }
        public string SnapshotType { get; set; }
    }
}
