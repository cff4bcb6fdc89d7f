/*
 * Adapts the shared tire-audit list to finished goods. The base class runs the scan, load, delete
 * and navigation flow and calls these overrides for the finished-goods service calls, the
 * wrong-item message, the duplicate-barcode parameters and the review and import pages. Every
 * pushed page gets one parameter object, built from the audit that is open at that moment.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

/// <summary>
/// A finished-goods audit (of the shop, or of a customer's tires at the shop): the finished goods
/// scanned so far, by the device or from imported scan files.
/// </summary>
public partial class FinishedGoodsListViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService,
    IUserSessionService userSessionService)
    : TireAuditListViewModel<FinishedGoodsListItemViewModel>(navigationService, localizationManager, inventorySnapshotService, cachedMasterData, connectivityService, userSessionService)
{
    protected override string WrongItemMessageKey => MessageKeys.InvalidCasingForFinishedGoodsAudit;

    /// <summary>
    /// The page menu offers only the import, and PageOptionChosenAsync acts on that one key.
    /// </summary>
    protected override string[] PageOptions => [MessageKeys.ImportInventoryData];

    /// <summary>The parameter names the site and the audit.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        var audit = (FinishedGoodsReviewViewModelParameters)parameter;
        // The audit is opened before the base navigation step, so the base works with the site,
        // audit and type label already set.
        Open(audit.Site, audit.Snapshot, audit.SnapshotType);
        return base.OnNavigatingTo(parameter);
    }

    protected override async Task FillAsync(FinishedGoodsListItemViewModel item, TireInventorySnapshotDetail detail)
    {
        await base.FillAsync(item, detail);
        // IsRejected is nullable on the detail; null counts as not rejected.
        item.IsRejected = detail.IsRejected == true;
    }

    protected override async Task<(APIResponse Response, TireInventorySnapshotDetail Detail, List<TireInventorySnapshotDetail> Duplicates)> ScanAsync(string barcode, long? casingId)
    {
        // A scan that supplies a casing id uses the casing-id call. Otherwise the raw barcode is
        // sent.
        var response = casingId == null
            ? await InventorySnapshotService.ScanFinishedGoodsSnapshotDetailAsync(Site.Id, Snapshot.Id, barcode)
            : await InventorySnapshotService.ScanFinishedGoodsSnapshotDetailByCasingIdAsync(Site.Id, Snapshot.Id, casingId.Value);
        // With no Data in the response, the detail and the duplicate list both come back null. The
        // ! only silences nullable warnings, so callers must check Response first. ToList with a
        // type argument widens the finished-goods duplicates to the base detail type.
        return (response, response.Data?.FinishedGoodsSnapshotDetail!, response.Data?.DuplicateBarcodeList.ToList<TireInventorySnapshotDetail>()!);
    }

    protected override async Task<IEnumerable<TireInventorySnapshotDetail>> GetDetailsAsync() => await InventorySnapshotService.GetFinishedGoodsSnapshotDetailsAsync(Snapshot.Id);

    /// <summary>
    /// Deletes the detail on the server within this audit.
    /// </summary>
    protected override Task<bool> DeleteDetailAsync(long detailId) => InventorySnapshotService.DeleteFinishedGoodsSnapshotDetailAsync(Snapshot.Id, detailId);

    protected override DuplicateBarcodeViewModelParameters DuplicatesParameter(List<TireInventorySnapshotDetail> duplicates) => new()
    {
        CachedMasterData = CachedMasterData,
        SnapshotType = Snapshot.SnapshotType,
        FinishedGoodsDuplicateBarcodeDetails = duplicates.Cast<Data.FinishedGoodsSnapshotDetail>().ToList(),
    };

    protected override Task GoToReviewAsync() => NavigationService.PushAsync<FinishedGoodsReviewViewModel, FinishedGoodsReviewViewModelParameters>(Parameters);

    protected override Task PageOptionChosenAsync(string choice)
        => choice == MessageKeys.ImportInventoryData ? NavigationService.PushAsync<FinishedGoodsImportViewModel, FinishedGoodsReviewViewModelParameters>(Parameters) : Task.CompletedTask;

    /// <summary>
    /// A new object is built on each read from the current Site, Snapshot and TypeLabel, so each
    /// pushed page gets the audit as it is at push time.
    /// </summary>
    private FinishedGoodsReviewViewModelParameters Parameters => new()
    {
        SnapshotService = InventorySnapshotService,
        CachedMasterData = CachedMasterData,
        Site = Site,
        Snapshot = Snapshot,
        SnapshotType = TypeLabel,
    };
}
