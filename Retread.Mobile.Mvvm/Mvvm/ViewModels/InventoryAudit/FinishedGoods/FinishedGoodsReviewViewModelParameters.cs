/*
 * Groups the services, site, snapshot and snapshot type that a finished-goods review needs into
 * one object; each member defaults to null! and the caller must set it.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

public class FinishedGoodsReviewViewModelParameters
{
    public IInventorySnapshotService SnapshotService { get; set; } = null!;

    public ICachedMasterDataProvider CachedMasterData { get; set; } = null!;

    public RetreadShop Site { get; set; } = null!;

    public InventorySnapshot Snapshot { get; set; } = null!;

    public string SnapshotType { get; set; } = null!;
}
