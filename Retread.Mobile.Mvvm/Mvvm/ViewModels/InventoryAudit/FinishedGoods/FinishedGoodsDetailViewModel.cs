/*
 * Shows the tires behind one summary row of a finished-goods review. The navigation parameter's
 * site, audit and summary are handed to the shared tire-audit detail base, which calls CreateItem
 * for each summary detail with the account names it resolved. Only the production-date label and
 * the item mapping are specific to finished goods.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

/// <summary>The tires of one row of a finished-goods audit's review; one not scanned shows its production date.</summary>
public partial class FinishedGoodsDetailViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData)
    : TireAuditDetailViewModel<FinishedGoodsDetailListItemViewModel>(navigationService, localizationManager, inventorySnapshotService, cachedMasterData)
{
    public string ProductionDateLabel => LocalizationManager.GetString(MessageKeys.ProductionDate);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The cast throws if the page is opened with any other parameter type.
        var row = (FinishedGoodsDetailViewModelParameters)parameter;
        // The row is opened before the base navigation step runs, so that step already sees the
        // site, audit and summary.
        await OpenAsync(row.Site, row.Snapshot, row.TireInventorySummary);
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// Copies the detail's fields unchanged. ProductionDate is set for every tire, and IsScanned
    /// lets the row tell scanned tires from the rest.
    /// </summary>
    protected override FinishedGoodsDetailListItemViewModel CreateItem(TireInventorySummaryDetail detail, string accountName, string accountLocationName) => new()
    {
        Barcode = detail.Barcode,
        WorkOrderNumber = detail.WorkOrderNumber,
        LineNumber = detail.LineNumber,
        AccountName = accountName,
        AccountLocationName = accountLocationName,
        ScannedBy = detail.ScannedBy,
        ScannedAt = detail.ScannedAt,
        ProductionDate = detail.ProductionDate,
        IsScanned = detail.IsScanned,
    };
}
