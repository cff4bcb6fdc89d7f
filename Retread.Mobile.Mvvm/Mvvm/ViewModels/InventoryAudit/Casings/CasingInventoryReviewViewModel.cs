/*
 * Review screen of a casing audit, built on TireAuditReviewViewModel. This class supplies how each
 * summary row is built, how scanned and not-scanned casings are counted, and the message key for
 * not-scanned casings. The audit arrives in the navigation parameter and is opened before the base
 * handler runs. A row's command pushes the casing detail page with the same services, site and
 * snapshot.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

/// <summary>The review of a casing audit; a row opens its casings, scanned and not.</summary>
public partial class CasingInventoryReviewViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService)
    : TireAuditReviewViewModel<CasingInventoryReviewListItemViewModel>(navigationService, localizationManager, inventorySnapshotService, cachedMasterData, connectivityService)
{
    protected override string NotScannedMessageKey => MessageKeys.NotScannedCasingsWillBeArchived;

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be CasingInventoryReviewViewModelParameters, or the cast throws.
        var audit = (CasingInventoryReviewViewModelParameters)parameter;
        // Opening first means the site, snapshot and type label are already set when the base
        // handler runs.
        Open(audit.Site, audit.Snapshot, audit.SnapshotType);
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// Missing quantities show as zero and a missing tire size as null; the returned name joins the
    /// item code, tire size and grade with spaces.
    /// </summary>
    protected override async Task<(CasingInventoryReviewListItemViewModel Item, string Name)> CreateItemAsync(TireInventorySummary summary, bool needsReview)
    {
        var item = new CasingInventoryReviewListItemViewModel
        {
            TireInventorySummary = summary,
            ItemCode = await CachedMasterData.GetItemCodeByIdAsync(summary.ItemCodeId),
            TireSize = summary.TireSizeId == null ? null! : await CachedMasterData.GetTireSizeByIdAsync(summary.TireSizeId.Value),
            Grade = summary.Grade,
            ScannedQuantity = summary.ScannedQuantity ?? 0,
            OnHandQuantity = summary.OnHandQuantity ?? 0,
            QuantityVariance = summary.QuantityVariance ?? 0,
            NeedsReview = needsReview,
        };
        return (item, $"{item.ItemCode} {item.TireSize} {item.Grade}");
    }

    protected override async Task<(long Scanned, long NotScanned)> CountAsync()
    {
        // Both counts come from one fetch of all casing details; e.g. 10 details of which 7 are
        // scanned give (7, 3).
        var details = await InventorySnapshotService.GetCasingSnapshotDetailsAsync(Snapshot.Id);
        return (details.Count(x => x.IsScanned), details.Count(x => !x.IsScanned));
    }

    [RelayCommand]
    private Task GoToCasingInventoryDetails(CasingInventoryReviewListItemViewModel item)
        => NavigationService.PushAsync<CasingInventoryDetailViewModel, CasingInventoryDetailViewModelParameters>(new CasingInventoryDetailViewModelParameters
        {
            SnapshotService = InventorySnapshotService,
            CachedMasterData = CachedMasterData,
            Site = Site,
            Snapshot = Snapshot,
            TireInventorySummary = item.TireInventorySummary,
        });
}
