/*
 * Wraps a WorkOrderSummary as one list row. The id, number, requested date and casing counts read
 * straight through to the summary. The labels and account names are plain settable values, which
 * CreateAsync fills from localization and the cached master data.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>One work order of a list: its number, account, requested delivery date and casing counts.</summary>
public class WorkOrderListItemViewModel : BaseListItemViewModel
{
    public WorkOrderListItemViewModel(WorkOrderSummary summary) => Summary = summary;

    public WorkOrderSummary Summary { get; }

    public long Id => Summary.Id;

    public string? WorkOrderLabel { get; set; }

    /// <summary>
    /// Null when the summary has no work order number.
    /// </summary>
    public string? WorkOrderNumber => Summary.WorkOrderNumber?.ToString();

    public string? AccountName { get; set; }

    public string? AccountLocationName { get; set; }

    public DateTime? RequestedDate => Summary.RequestDeliveryDate;

    public string? ReqDeliveryLabel { get; set; }

    public string? AccountTypeLabel { get; set; }

    public int? CollectedCasingCount => Summary.CollectedCasingCount;

    public int CasingCount => Summary.CasingCount;

    /// <summary>The row of a work order, its account's names read from the synced accounts.</summary>
    public static async Task<WorkOrderListItemViewModel> CreateAsync(WorkOrderSummary summary, ICachedMasterDataProvider names, ILocalizationManager localizationManager)
    {
        // The fleet account is used when present, otherwise the dealer account. The same id gives
        // both the name and the type label, and the location follows the same fleet-then-dealer
        // order.
        var accountId = summary.FleetAccountId ?? summary.DealerAccountId;
        return new WorkOrderListItemViewModel(summary)
        {
            WorkOrderLabel = localizationManager.GetString(MessageKeys.WorkOrder),
            ReqDeliveryLabel = localizationManager.GetString(MessageKeys.ReqDelivery),
            AccountName = await names.GetAccountNameByIdAsync(accountId),
            AccountLocationName = await names.GetAccountLocationNameByIdAsync(summary.FleetAccountLocationId ?? summary.DealerAccountLocationId),
            AccountTypeLabel = await names.GetAccountTypeByIdAsync(accountId),
        };
    }
}
