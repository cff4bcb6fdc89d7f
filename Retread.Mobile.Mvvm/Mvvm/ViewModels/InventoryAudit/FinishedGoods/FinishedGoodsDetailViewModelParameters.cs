/*
 * Bundles the services, shop, inventory summary and snapshot handed to the finished-goods detail
 * view model as one settable object, with no checks that each is set.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

public class FinishedGoodsDetailViewModelParameters
{
    public IInventorySnapshotService SnapshotService { get; set; }

    public ICachedMasterDataProvider CachedMasterData { get; set; }

    public RetreadShop Site { get; set; }

    public TireInventorySummary TireInventorySummary { get; set; }

    public InventorySnapshot Snapshot { get; set; }
}
