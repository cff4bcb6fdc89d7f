/*
 * Shows one raw-material audit's counts and drives its workflow. Every arrival, including each
 * return from the add page, first syncs waiting counts and then reloads the counts and the number
 * still waiting. Scans and the add button both open AddInventoryItemViewModel with the same audit
 * parameters; a scan passes its barcode, the button null. The action menu opens the review once
 * nothing waits, or deletes the audit on the server after confirmation. A count's own menu
 * reverses it through InventoryDetailViewModel.ReverseAsync.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

/// <summary>
/// A raw-material audit's counts, newest first, with the number still waiting to sync. Counts are
/// added by scanning or searching; an administrator reviews the audit or deletes it.
/// </summary>
public partial class InventoryListViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService,
    IUserSessionService userSessionService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// The navigation parameter is kept whole, so the add and review pages receive the very same
    /// object.
    /// </summary>
    private InventoryReviewViewModelParameters _audit = null!;

    [ObservableProperty]
    private RetreadShop _site = null!;

    [ObservableProperty]
    private InventorySnapshot _snapshot = null!;

    [ObservableProperty]
    private string _typeLabel = null!;

    [ObservableProperty]
    private ObservableCollection<InventoryListItemViewModel> _scannedItems = [];

    /// <summary>
    /// The number of loaded counts flagged WaitingSync. Review is refused while it is above zero.
    /// </summary>
    [ObservableProperty]
    private int _unsyncedEntryCount;

    /// <summary>
    /// True only while RetrySync runs.
    /// </summary>
    [ObservableProperty]
    private bool _isSyncing;

    /// <summary>
    /// Both the raw-materials feature and its Administer operation are checked.
    /// </summary>
    public bool ShowActionMenu => userSessionService.UserHasAccess(MobilePermission.InventoryAudit.RawMaterials.Feature, MobilePermission.InventoryAudit.RawMaterials.Operations.Administer);

    public string StartDateLabel => LocalizationManager.GetString(MessageKeys.StartDate);
    public string ReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.ReferenceNumber);
    public string CreatedByLabel => LocalizationManager.GetString(MessageKeys.CreatedBy);
    /// <summary>Counts are left waiting only when the server could not take them.</summary>
    public string ConnectionStatusLabel => LocalizationManager.GetString(MessageKeys.AwaitingConnection);
    public string UnsyncedEntriesLabel => LocalizationManager.GetString(MessageKeys.UnsyncedEntriesLabel);
    public string RetryLabel => LocalizationManager.GetString(MessageKeys.lblRetry);
    public string ScanOrAddItemLabel => LocalizationManager.GetString(MessageKeys.ScanOrAddItem);
    public string AddNewLabel => LocalizationManager.GetString(MessageKeys.AddInventory);
    public string QtyLabel => LocalizationManager.GetString(MessageKeys.Qty);
    public string WeightLabel => LocalizationManager.GetString(MessageKeys.Weight);

    /// <summary>The parameter names the site and the audit.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // The cast throws if the page is opened with any other parameter type.
        _audit = (InventoryReviewViewModelParameters)parameter;
        Site = _audit.Site!;
        Snapshot = _audit.Snapshot!;
        TypeLabel = _audit.SnapshotType!;
        PageTitle = LocalizationManager.GetString(MessageKeys.RawMaterialsAudit);
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>Runs on arrival and on each return from the pages it opens.</summary>
    public override async Task OnNavigatedTo()
    {
        // The sync comes first, so counts saved while offline are sent before the list and the
        // waiting number are read.
        await inventorySnapshotService.SyncPCTInventoryAsync();
        await LoadAsync();
        await base.OnNavigatedTo();
    }

    [RelayCommand]
    private Task HandleBarcodeScanned(string barcode)
        => NavigationService.PushAsync<AddInventoryItemViewModel, (InventoryReviewViewModelParameters, string)>((_audit, barcode));

    [RelayCommand]
    private Task AddNew()
        => NavigationService.PushAsync<AddInventoryItemViewModel, (InventoryReviewViewModelParameters, string)>((_audit, null!));

    [RelayCommand]
    private async Task RetrySync()
    {
        IsSyncing = true;
        await inventorySnapshotService.SyncPCTInventoryAsync();
        await LoadAsync();
        // Cleared only after the reload, so the flag covers both the sync and the refresh.
        IsSyncing = false;
    }

    /// <summary>
    /// Review needs every count synced first; delete clears the audit from every user and device.
    /// </summary>
    [RelayCommand]
    private async Task ShowOptions()
    {
        // Any choice other than Review or Delete, such as cancelling, does nothing.
        var choice = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseAnAction), [MessageKeys.Delete], MessageKeys.Review, MessageKeys.Delete);
        if (choice == MessageKeys.Review)
        {
            // A fresh sync and reload set the waiting number, so counts saved since arrival are
            // included.
            await RetrySync();
            if (UnsyncedEntryCount > 0)
            {
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.YouMustSyncEntriesPriorToReview), LocalizationManager.GetString(MessageKeys.UnsyncedEntries));
                return;
            }

            // The review receives the same parameters this page was opened with.
            await NavigationService.PushAsync<InventoryReviewViewModel, InventoryReviewViewModelParameters>(_audit);
        }
        else if (choice == MessageKeys.Delete
            && await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.ThisWillClearAuditAndScansFromAllUsersAndDevices),
                LocalizationManager.GetString(MessageKeys.Delete),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            && await connectivityService.IsInternetAvailableAsync(true))
        {
            // Deletes the audit on the server as a PCT inventory audit. On success the page goes
            // back; on failure an error shows and the page stays.
            if (await inventorySnapshotService.DeleteInventorySnapshotAsync(Snapshot.Id, InventorySnapshotType.PCTInventory))
            {
                await NavigationService.PopAsync();
            }
            else
            {
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDelete), LocalizationManager.GetString(MessageKeys.Error));
            }
        }
    }

    /// <summary>A count that is not reversed yet may be removed: a reversing count is added.</summary>
    [RelayCommand]
    private async Task ShowItemOptions(InventoryListItemViewModel item)
    {
        // The same rule as on the detail page: a reversed count gets no menu, and only choosing
        // Remove reverses it.
        if (!item.InventoryDetail.IsScanReversed
            && await NavigationService.ShowActionSheetAsync($"{LocalizationManager.GetString(MessageKeys.OptionsMenuTitle)} {item.Description}", [MessageKeys.Remove], MessageKeys.Remove) == MessageKeys.Remove)
        {
            await InventoryDetailViewModel.ReverseAsync(inventorySnapshotService, item.InventoryDetail, userSessionService.CurrentUserContext.User.Username);
            await LoadAsync();
        }
    }

    /// <summary>The audit's items (for the check of a count's item) and counts, from the server when it answers.</summary>
    private async Task LoadAsync()
    {
        // The result is not used here; only the call's effect is relied on.
        await inventorySnapshotService.GetPCTInventorySnapshotDetailsAsync(Snapshot.Id);
        var counts = await inventorySnapshotService.GetPCTInventoryDetailsAsync(Snapshot.Id);
        var items = new List<InventoryListItemViewModel>();
        foreach (var count in counts)
        {
            // Barcode and description come from cached master data, looked up by site and the
            // count's two item ids.
            var (barcode, description) = await cachedMasterData.GetRawMaterialAsync(Site.Id, count.PCTBrandPatternWidthId, count.CushionGumId);
            // Each count is inserted at the front, so the list ends up newest first. ScannedOrder
            // is the count's position in the loaded order, so three counts get orders 1, 2, 3 and
            // show as 3, 2, 1.
            items.Insert(0, new InventoryListItemViewModel { InventoryDetail = count, Barcode = barcode, Description = description, ScannedOrder = items.Count + 1 });
        }

        ScannedItems = new ObservableCollection<InventoryListItemViewModel>(items);
        // Counts not yet taken by the server carry WaitingSync. This total is what blocks the
        // review in ShowOptions.
        UnsyncedEntryCount = counts.Count(x => x.WaitingSync);
    }
}
