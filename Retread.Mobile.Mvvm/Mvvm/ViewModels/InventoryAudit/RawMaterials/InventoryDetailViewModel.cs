/*
 * Shows one reviewed raw-material item and every count recorded against its summary, newest first.
 * Counts load on each arrival. Removing a count goes through ReverseAsync, which
 * InventoryListViewModel also calls. The item's summary is then read again from the review
 * summaries so its figures include the reversal, and the count list reloads.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

/// <summary>
/// One reviewed item: its counted, on-hand and variance figures, and its counts, newest first. A
/// count that is not reversed yet may be removed: a reversing count is added.
/// </summary>
public partial class InventoryDetailViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    IUserSessionService userSessionService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// The audit, set on navigation. Its Id keys the count and summary queries.
    /// </summary>
    private InventorySnapshot _snapshot = null!;

    [ObservableProperty]
    private RetreadShop _site = null!;

    /// <summary>
    /// The reviewed row. Its InventorySummary.Id selects the counts, and the summary is replaced
    /// after each removal.
    /// </summary>
    [ObservableProperty]
    private InventoryReviewListItemViewModel _itemViewModel = null!;

    [ObservableProperty]
    private ObservableCollection<InventoryDetailListItemViewModel> _items = [];

    public string CountQtyLabel => LocalizationManager.GetString(MessageKeys.CountQty);
    public string OhQtyLabel => LocalizationManager.GetString(MessageKeys.QtyOnHand);
    public string QtyVarLabel => LocalizationManager.GetString(MessageKeys.QtyVarLabel);
    public string CountWeightLabel => LocalizationManager.GetString(MessageKeys.CountWeight);
    public string OhWeightLabel => LocalizationManager.GetString(MessageKeys.WeightOnHand);
    public string WeightVarLabel => LocalizationManager.GetString(MessageKeys.WeightVariance);
    public string QtyLabel => LocalizationManager.GetString(MessageKeys.Qty);
    public string WeightLabel => LocalizationManager.GetString(MessageKeys.Weight);

    /// <summary>The parameter names the audit and the reviewed item.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter is a tuple of the review parameters and the tapped review row.
        var (audit, item) = ((InventoryReviewViewModelParameters, InventoryReviewListItemViewModel))parameter;
        Site = audit.Site!;
        _snapshot = audit.Snapshot!;
        ItemViewModel = item;
        PageTitle = LocalizationManager.GetString(MessageKeys.InventoryDetail);
        return base.OnNavigatingTo(parameter);
    }

    public override async Task OnNavigatedTo()
    {
        // Counts are loaded before the base arrival step runs.
        await LoadAsync();
        await base.OnNavigatedTo();
    }

    [RelayCommand]
    private async Task ShowItemOptions(InventoryDetailListItemViewModel item)
    {
        // A reversed count, whether the original or its reversing entry, gets no menu. Otherwise
        // the reversal runs only when Remove itself is chosen, not on cancel.
        if (!item.InventoryDetail.IsScanReversed
            && await NavigationService.ShowActionSheetAsync($"{LocalizationManager.GetString(MessageKeys.OptionsMenuTitle)} {ItemViewModel.Description}", [MessageKeys.Remove], MessageKeys.Remove) == MessageKeys.Remove)
        {
            await ReverseAsync(inventorySnapshotService, item.InventoryDetail, userSessionService.CurrentUserContext.User.Username);
            // If the summary is no longer among the review summaries, the old one is kept.
            ItemViewModel.InventorySummary = (await inventorySnapshotService.GetPCTInventorySummaryForReviewAsync(_snapshot.Id)).FirstOrDefault(x => x.Id == ItemViewModel.InventorySummary.Id) ?? ItemViewModel.InventorySummary;
            await LoadAsync();
        }
    }

    /// <summary>
    /// Marks the count reversed and adds one of the opposite quantity and weight, also marked, so
    /// that neither is reversed again; then sends them when the server is there.
    /// </summary>
    public static async Task ReverseAsync(IInventorySnapshotService inventorySnapshotService, PCTInventoryDetailLocal count, string user)
    {
        // The original is written back through the same insert call with its flag set. A count of
        // 4 / 10.5 then gets a partner of -4 / -10.5, so the two sum to zero for the item.
        count.IsScanReversed = true;
        await inventorySnapshotService.InsertInventoryDetailAsync(count);
        await inventorySnapshotService.InsertInventoryDetailAsync(new PCTInventoryDetailLocal
        {
            SnapshotId = count.SnapshotId,
            PCTBrandPatternWidthId = count.PCTBrandPatternWidthId,
            CushionGumId = count.CushionGumId,
            Quantity = -count.Quantity,
            Weight = -count.Weight,
            IsScanReversed = true,
            CreatedBy = user,
            UpdatedBy = user,
        });
        // The sync runs after both local writes, so the two are sent together.
        await inventorySnapshotService.SyncPCTInventoryAsync();
    }

    private async Task LoadAsync()
    {
        var counts = await inventorySnapshotService.GetPCTInventoryDetailsAsync(_snapshot.Id, ItemViewModel.InventorySummary.Id);
        // Counts come back in stored order, and Reverse puts the last one first. For example,
        // counts A, B, C show as C, B, A.
        Items = new ObservableCollection<InventoryDetailListItemViewModel>(counts.Select(x => new InventoryDetailListItemViewModel(x)).Reverse());
    }
}
