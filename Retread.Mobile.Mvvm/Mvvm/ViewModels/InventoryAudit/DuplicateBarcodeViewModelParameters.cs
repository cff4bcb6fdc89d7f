/*
 * Bundles the inputs for a duplicate-barcode view model: a cached master-data provider, the
 * snapshot type, and separate lists of casing and finished-goods snapshot details.
 */
using System.Collections.Generic;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

public class DuplicateBarcodeViewModelParameters
{
    public ICachedMasterDataProvider CachedMasterData { get; set; }

    public InventorySnapshotType SnapshotType { get; set; }

    public List<CasingSnapshotDetail> CasingsDuplicateBarcodeDetails { get; set; }

    public List<FinishedGoodsSnapshotDetail> FinishedGoodsDuplicateBarcodeDetails { get; set; }
}
