/*
 * Adapts the shared tire-audit review to finished goods. The base class drives loading and calls
 * CountAsync for the header totals and CreateItemAsync for each summary row. CountAsync refreshes
 * the audit and counts its details. A row tap pushes FinishedGoodsDetailViewModel with that row's
 * summary and the current audit.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

/// <summary>The review of a finished-goods audit; a row opens its tires, scanned and not.</summary>
public partial class FinishedGoodsReviewViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService)
    : TireAuditReviewViewModel<FinishedGoodsReviewListItemViewModel>(navigationService, localizationManager, inventorySnapshotService, cachedMasterData, connectivityService)
{
    /// <summary>
    /// The message shown about tires that were not scanned.
    /// </summary>
    protected override string NotScannedMessageKey => MessageKeys.NotScannedFinishedGoodsWillBeReconciled;

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        var audit = (FinishedGoodsReviewViewModelParameters)parameter;
        // The audit is opened before the base navigation step, as in the list page.
        Open(audit.Site, audit.Snapshot, audit.SnapshotType);
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>The header's scanned count is the audit's (Snapshot.ScannedDetailQuantity): the audit is read again.</summary>
    protected override async Task<(long Scanned, long NotScanned)> CountAsync()
    {
        // If the server returns no audit, the current copy is kept.
        Snapshot = await InventorySnapshotService.GetInventorySnapshotByIdAsync(Snapshot.Id) ?? Snapshot;
        var details = await InventorySnapshotService.GetFinishedGoodsSnapshotDetailsAsync(Snapshot.Id);
        // Both totals come from one details list. For example, 7 details scanned and 3 not gives
        // (7, 3).
        return (details.Count(x => x.IsScanned), details.Count(x => !x.IsScanned));
    }

    protected override async Task<(FinishedGoodsReviewListItemViewModel Item, string Name)> CreateItemAsync(TireInventorySummary summary, bool needsReview)
    {
        var item = new FinishedGoodsReviewListItemViewModel
        {
            TireInventorySummary = summary,
            ItemCode = await CachedMasterData.GetItemCodeByIdAsync(summary.ItemCodeId),
            TireSize = summary.TireSizeId == null ? null! : await CachedMasterData.GetTireSizeByIdAsync(summary.TireSizeId.Value),
            RetreadTirePattern = await CachedMasterData.GetRetreadPatternByIdAsync(summary.RetreadPatternId),
            Grade = summary.Grade,
            FinishedGoodItemTwoOrThreePartCode = summary.FinishedGoodItemTwoOrThreePartCode,
            ScannedQuantity = summary.ScannedQuantity ?? 0,
            OnHandQuantity = summary.OnHandQuantity ?? 0,
            QuantityVariance = summary.QuantityVariance ?? 0,
            NeedsReview = needsReview,
        };
        // The name joins item code, part code, size and grade with spaces. A null value adds
        // nothing, which leaves a double space.
        return (item, $"{item.ItemCode} {item.FinishedGoodItemTwoOrThreePartCode} {item.TireSize} {item.Grade}");
    }

    /// <summary>
    /// Passes the current Snapshot, which CountAsync may just have replaced with a fresher copy.
    /// </summary>
    [RelayCommand]
    private Task GoToDetail(FinishedGoodsReviewListItemViewModel item)
        => NavigationService.PushAsync<FinishedGoodsDetailViewModel, FinishedGoodsDetailViewModelParameters>(new FinishedGoodsDetailViewModelParameters
        {
            SnapshotService = InventorySnapshotService,
            CachedMasterData = CachedMasterData,
            Site = Site,
            Snapshot = Snapshot,
            TireInventorySummary = item.TireInventorySummary,
        });
}
