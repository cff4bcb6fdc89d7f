/*
 * Casing-audit scanning screen, built on TireAuditListViewModel. This class plugs in the snapshot
 * service's casing calls for scanning, listing and deleting details. It also decides how duplicate
 * barcodes are handed to DuplicateBarcodeViewModel and where the review step leads. The site and
 * snapshot come from the navigation parameter and are opened before the base handler runs.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

/// <summary>A casing audit (of the shop, or of a customer's casings at the shop): the casings scanned so far.</summary>
public partial class CasingSummaryListViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService,
    IUserSessionService userSessionService)
    : TireAuditListViewModel<CasingSummaryListItemViewModel>(navigationService, localizationManager, inventorySnapshotService, cachedMasterData, connectivityService, userSessionService)
{
    protected override string WrongItemMessageKey => MessageKeys.InvalidCasingStatus;

    /// <summary>The parameter names the site and the audit.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be CasingInventoryReviewViewModelParameters, or the cast throws.
        var audit = (CasingInventoryReviewViewModelParameters)parameter;
        Open(audit.Site, audit.Snapshot, audit.SnapshotType);
        return base.OnNavigatingTo(parameter);
    }

    protected override async Task<(APIResponse Response, TireInventorySnapshotDetail Detail, List<TireInventorySnapshotDetail> Duplicates)> ScanAsync(string barcode, long? casingId)
    {
        // With no casing id the barcode is scanned; with one, that exact casing is scanned, as
        // when the user has picked one casing among those sharing a barcode.
        var response = casingId == null
            ? await InventorySnapshotService.ScanCasingSnapshotDetailAsync(Site.Id, Snapshot.Id, barcode)
            : await InventorySnapshotService.ScanCasingSnapshotDetailByCasingIdAsync(Site.Id, Snapshot.Id, casingId.Value);
        // When the response carries no data, both the detail and the duplicate list come back
        // null; the casing duplicates are widened to the base detail type the base class works
        // with.
        return (response, response.Data?.CasingSnapshotDetail!, response.Data?.DuplicateBarcodeList.ToList<TireInventorySnapshotDetail>()!);
    }

    protected override async Task<IEnumerable<TireInventorySnapshotDetail>> GetDetailsAsync() => await InventorySnapshotService.GetCasingSnapshotDetailsAsync(Snapshot.Id);

    protected override Task<bool> DeleteDetailAsync(long detailId) => InventorySnapshotService.DeleteCasingSnapshotDetailAsync(Snapshot.Id, detailId);

    /// <summary>
    /// The duplicates are cast back to casing details and put in the casing list, which
    /// DuplicateBarcodeViewModel reads for casing audit types.
    /// </summary>
    protected override DuplicateBarcodeViewModelParameters DuplicatesParameter(List<TireInventorySnapshotDetail> duplicates) => new()
    {
        CachedMasterData = CachedMasterData,
        SnapshotType = Snapshot.SnapshotType,
        CasingsDuplicateBarcodeDetails = duplicates.Cast<Data.CasingSnapshotDetail>().ToList(),
    };

    /// <summary>
    /// The review page gets the same services, site and snapshot, with this audit's type label.
    /// </summary>
    protected override Task GoToReviewAsync() => NavigationService.PushAsync<CasingInventoryReviewViewModel, CasingInventoryReviewViewModelParameters>(new CasingInventoryReviewViewModelParameters
    {
        SnapshotService = InventorySnapshotService,
        CachedMasterData = CachedMasterData,
        Site = Site,
        Snapshot = Snapshot,
        SnapshotType = TypeLabel,
    });
}
