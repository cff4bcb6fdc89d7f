/*
 * Groups the services, site, snapshot, snapshot type and weight unit into one settable object so
 * they can be passed together; every member is nullable and has no default.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

public class InventoryReviewViewModelParameters
{
    public IInventorySnapshotService? SnapshotService { get; set; }

    public ICachedMasterDataProvider? CachedMasterData { get; set; }

    public RetreadShop? Site { get; set; }

    public InventorySnapshot? Snapshot { get; set; }

    public string? SnapshotType { get; set; }

    public string? WeightUnitOfMeasure { get; set; }
}
