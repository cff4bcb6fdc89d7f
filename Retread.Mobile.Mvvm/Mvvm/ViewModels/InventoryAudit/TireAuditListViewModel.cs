/*
 * Shows and maintains the scanned tires of one audit, leaving the server calls, texts and review
 * page to the derived class. The derived class calls Open with the shop, snapshot and label before
 * the page shows, because OnNavigatedTo reads Snapshot and Sorted reads SelectedCasingSortOption.
 * OnNavigatedTo rebuilds the valid rows from GetDetailsAsync and keeps the refused ones. A new
 * scan goes through BarcodeScanned and CheckAsync, which calls ScanAsync and either fills the row
 * or marks it refused. ShowItemError, ShowItemOptions and the page options then dismiss, resolve,
 * remove or delete, and ScanningErrorCount is recounted after the changes that can alter it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

/// <summary>
/// The scanned tires of a casing or finished-goods audit, newest first. Each scan is checked on
/// the server: a refused one stays in the list with its reason until it is tapped (dismissed), and
/// one whose barcode several tires carry is resolved by picking the tire. A scanned tire may be
/// removed from the audit; an administrator of the audit type may delete the audit.
/// </summary>
public abstract partial class TireAuditListViewModel<TItem>(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService,
    IUserSessionService userSessionService) : BaseViewModel(navigationService, localizationManager)
    where TItem : CasingSummaryListItemViewModel, new()
{
    /// <summary>The message shown for each scan error code.</summary>
    private static readonly Dictionary<int, string> ErrorMessageKeys = new()
    {
        [ErrorCodes.NotFound] = MessageKeys.BarcodeNotFoundMessage,
        [ErrorCodes.CasingAlreadyScanned] = MessageKeys.AlreadyScanned,
        [ErrorCodes.InventoryAuditIncorrectAccount] = MessageKeys.IncorrectAccount,
        [ErrorCodes.InventoryAuditDuplicateCasingBarcode] = MessageKeys.DuplicateBarcode,
        [ErrorCodes.ServiceQueryFailure] = MessageKeys.NoInternetConnection,
    };

    protected IInventorySnapshotService InventorySnapshotService { get; } = inventorySnapshotService;
    protected ICachedMasterDataProvider CachedMasterData { get; } = cachedMasterData;

    [ObservableProperty] private RetreadShop _site = null!;
    [ObservableProperty] private InventorySnapshot _snapshot = null!;
    [ObservableProperty] private string _typeLabel = null!;
    [ObservableProperty] private string _accountName = null!;
    /// <summary>
    /// The number of refused rows in ScannedItems; it is recounted after each scan check, reload
    /// and dismissal, not kept as a running total.
    /// </summary>
    [ObservableProperty] private int _scanningErrorCount;
    [ObservableProperty] private SortOption _selectedCasingSortOption = null!;

    public ObservableRangeCollection<TItem> ScannedItems { get; } = [];

    public string StartDateLabel => LocalizationManager.GetString(MessageKeys.StartDate);
    public string ReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.ReferenceNumber);
    public string CustomerLabel => LocalizationManager.GetString(MessageKeys.Customer);
    public string CreatedByLabel => LocalizationManager.GetString(MessageKeys.CreatedBy);
    public string ScanningErrorLabel => LocalizationManager.GetString(MessageKeys.AuditErrors);
    public string ScanToStartLabel => LocalizationManager.GetString(MessageKeys.ScanToStart);
    public string ScanToAddItemLabel => LocalizationManager.GetString(MessageKeys.ScanToAddItem);
    public string ProcessingLabel => LocalizationManager.GetString(MessageKeys.Processing);
    public string ResolveLabel => LocalizationManager.GetString(MessageKeys.lblResolve);
    public string SortByLabel => LocalizationManager.GetString(MessageKeys.SortBy);

    /// <summary>The message of a scan of a tire of the other kind (a finished good in a casing audit, or the other way).</summary>
    protected abstract string WrongItemMessageKey { get; }

    /// <summary>The server's check of a scan (by barcode, or by casing id once a duplicate is resolved).</summary>
    protected abstract Task<(APIResponse Response, TireInventorySnapshotDetail Detail, List<TireInventorySnapshotDetail> Duplicates)> ScanAsync(string barcode, long? casingId);

    /// <summary>
    /// All details of the audit; only those marked IsScanned become rows.
    /// </summary>
    protected abstract Task<IEnumerable<TireInventorySnapshotDetail>> GetDetailsAsync();

    /// <summary>
    /// True when the server removed the detail; only then does the row leave the list.
    /// </summary>
    protected abstract Task<bool> DeleteDetailAsync(long detailId);

    protected abstract DuplicateBarcodeViewModelParameters DuplicatesParameter(List<TireInventorySnapshotDetail> duplicates);

    protected abstract Task GoToReviewAsync();

    protected void Open(RetreadShop site, InventorySnapshot snapshot, string typeLabel)
    {
        Site = site;
        Snapshot = snapshot;
        TypeLabel = typeLabel;
        PageTitle = typeLabel;
        // The sort is only defaulted when none is set, so a sort the user chose survives a second
        // Open.
        SelectedCasingSortOption ??= new SortOption(MessageKeys.NewestToOldest, LocalizationManager.GetString(MessageKeys.NewestToOldest));
    }

    /// <summary>Runs on arrival and on each return: the audit's scanned tires, from the server when it answers; refused scans stay.</summary>
    public override async Task OnNavigatedTo()
    {
        // With no account on the snapshot, the name is left null rather than looked up.
        AccountName = Snapshot.AccountId == null ? null! : await CachedMasterData.GetAccountNameByIdAsync(Snapshot.AccountId);
        // Only refused rows carry over; every valid row, even one still being checked, is rebuilt
        // below from the server's details.
        var items = ScannedItems.Where(x => !x.IsValid).ToList();
        var order = 0;
        // Details are numbered oldest first, so ScannedOrder grows with scan time: details scanned
        // at 9:00, 9:05 and 9:10 get 1, 2 and 3, and the default newest-first sort shows them 3,
        // 2, 1.
        foreach (var detail in (await GetDetailsAsync()).Where(x => x.IsScanned).OrderBy(x => x.ScannedAt))
        {
            var item = new TItem { ScannedOrder = ++order };
            await FillAsync(item, detail);
            items.Add(item);
        }

        // The whole list is swapped in one ReplaceRange, so the view gets one reset rather than an
        // event per row.
        ScannedItems.ReplaceRange(Sorted(items));
        ScanningErrorCount = ScannedItems.Count(x => !x.IsValid);
        await base.OnNavigatedTo();
    }

    /// <summary>Names the tire's parts on its row.</summary>
    protected virtual async Task FillAsync(TItem item, TireInventorySnapshotDetail detail)
    {
        item.Detail = detail;
        item.Barcode = detail.Barcode;
        item.ItemCode = await CachedMasterData.GetItemCodeByIdAsync(detail.ItemCodeId);
        // A blank grade is stored as null, not as the blank text.
        item.Grade = string.IsNullOrWhiteSpace(detail.Grade) ? null! : detail.Grade;
        item.TireSize = detail.TireSizeId == null ? null! : await CachedMasterData.GetTireSizeByIdAsync(detail.TireSizeId.Value);
        item.TireBrand = await CachedMasterData.GetTireBrandByIdAsync(detail.TireBrandId);
        item.TirePattern = await CachedMasterData.GetTirePatternByIdAsync(detail.TirePatternId);
        item.RetreadPattern = await CachedMasterData.GetRetreadPatternByIdAsync(detail.RetreadPatternId);
        item.RetreadWidth = await CachedMasterData.GetPCTWidthByIdAsync(detail.RetreadWidthId);
        // The RPO label appears only when the repair designation is anything other than
        // NotIdentified.
        item.RpoLabel = detail.RepairDesignationId == RepairDesignationIds.NotIdentified ? null! : LocalizationManager.GetString(MessageKeys.RPOCasing);
    }

    [RelayCommand]
    private async Task BarcodeScanned(string barcode)
    {
        // Blank input, and null from a cancelled manual entry, adds no row.
        if (string.IsNullOrWhiteSpace(barcode))
        {
            return;
        }

        var item = new TItem { Barcode = barcode.Trim() };
        // The new row goes to the top whatever the sort, so the user sees it while the server
        // checks it.
        ScannedItems.Insert(0, item);
        await CheckAsync(item, null);
    }

    /// <summary>The server checks the scan; the row becomes the audit's tire, or shows why not.</summary>
    private async Task CheckAsync(TItem item, long? casingId)
    {
        // A row being rechecked after a duplicate pick is set valid again, so it stops counting as
        // an error while it waits.
        item.IsValid = true;
        item.IsProcessing = true;
        var (response, detail, duplicates) = await ScanAsync(item.Barcode, casingId);
        if (response.IsSuccess)
        {
            await FillAsync(item, detail);
            // The row now counts as valid with a detail, so Max always has at least this row to
            // read. With existing orders 1 to 4 and this row at 0, it gets 5 and sorts as the
            // newest.
            item.ScannedOrder = ScannedItems.Where(x => x.IsValid && x.Detail != null).Max(x => x.ScannedOrder) + 1;
        }
        else
        {
            // A null duplicate list from the server is stored as empty, so the Count below never
            // sees null.
            item.Duplicates = duplicates ?? [];
            // Resolve is offered only when more than one tire carries the barcode; with one or
            // none there is nothing to pick.
            item.IsResolveLabelVisible = item.Duplicates.Count > 1;
            // A wrong item code uses the derived class's message; other codes use the table, and
            // an unlisted code falls back to the unexpected-error message.
            item.StatusMessage = LocalizationManager.GetString(response.ErrorCode == ErrorCodes.InventoryAuditIncorrectItemCode ? WrongItemMessageKey
                : ErrorMessageKeys.GetValueOrDefault(response.ErrorCode, MessageKeys.UnexpectedErrorMessage));
            item.IsValid = false;
        }

        item.IsProcessing = false;
        ScanningErrorCount = ScannedItems.Count(x => !x.IsValid);
    }

    /// <summary>A refused scan: one of several tires with its barcode is picked and scanned; any other is dismissed.</summary>
    [RelayCommand]
    private async Task ShowItemError(TItem item)
    {
        // Valid rows and rows still waiting on the server ignore the tap.
        if (item.IsValid || item.IsProcessing)
        {
            return;
        }

        // A refused row with nothing to resolve is simply dismissed and the error count recounted.
        if (!item.IsResolveLabelVisible)
        {
            ScannedItems.Remove(item);
            ScanningErrorCount = ScannedItems.Count(x => !x.IsValid);
            return;
        }

        // The modal returns the picked tire, or null when the user backs out, which leaves the row
        // refused.
        var chosen = await NavigationService.PushModalAsync<DuplicateBarcodeViewModel, DuplicateBarcodeViewModelParameters, DuplicateBarcodeItemViewModel>(DuplicatesParameter(item.Duplicates));
        if (chosen != null)
        {
            // The same row is rechecked, keeping its barcode but now naming the picked casing.
            await CheckAsync(item, chosen.CasingId);
        }
    }

    /// <summary>A scanned tire may be removed from the audit.</summary>
    [RelayCommand]
    private async Task ShowItemOptions(TItem item)
    {
        // The sheet's only button, Remove, is also its destructive button; any other answer, or no
        // connection, ends here without a server call.
        if (await NavigationService.ShowActionSheetAsync($"{LocalizationManager.GetString(MessageKeys.OptionsMenuTitle)} {item.Barcode}", [MessageKeys.Remove], MessageKeys.Remove) != MessageKeys.Remove
            || !await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        if (await DeleteDetailAsync(item.Detail.Id))
        {
            // The error count is not recounted here; a removed valid row does not change it.
            ScannedItems.Remove(item);
        }
        else
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDelete), LocalizationManager.GetString(MessageKeys.Error));
        }
    }

    /// <summary>Manual entry of a barcode, the extra options of the audit type, review, and (for an administrator) delete.</summary>
    [RelayCommand]
    private async Task ShowPageOptions()
    {
        // Delete is offered only when an audit type with this snapshot's type gives the user its
        // administer right.
        var mayDelete = ActiveAuditListViewModel.AuditTypes.Any(x => x.Type == Snapshot.SnapshotType && userSessionService.UserHasAccess(x.Feature, x.Administer));
        // The manual entry comes first, then the derived class's options, then Review, then Delete
        // when allowed.
        var choice = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseAnAction), [MessageKeys.Delete],
            [MessageKeys.ManuallyEnterBarcode, .. PageOptions, MessageKeys.Review, .. mayDelete ? new[] { MessageKeys.Delete } : []]);
        if (choice == MessageKeys.ManuallyEnterBarcode)
        {
            // A typed barcode takes the same path as a scanned one, including the blank check.
            await BarcodeScanned(await NavigationService.ShowEnterBarcodeDialogAsync());
        }
        else if (choice == MessageKeys.Review)
        {
            await GoToReviewAsync();
        }
        else if (choice == MessageKeys.Delete
            && await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.ThisWillClearAuditAndScansFromAllUsersAndDevices),
                LocalizationManager.GetString(MessageKeys.Delete),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            && await connectivityService.IsInternetAvailableAsync(true))
        {
            // Delete needs the user's confirmation and a connection; when the server deletes the
            // audit the page is left, otherwise an error shows.
            if (await InventorySnapshotService.DeleteInventorySnapshotAsync(Snapshot.Id, Snapshot.SnapshotType))
            {
                await NavigationService.PopAsync();
            }
            else
            {
                await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.FailedToDelete), LocalizationManager.GetString(MessageKeys.Error));
            }
        }
        else if (choice != null)
        {
            // Any other chosen option goes to the derived class; a cancelled sheet returns null
            // and does nothing.
            await PageOptionChosenAsync(choice);
        }
    }

    /// <summary>The audit type's own page options (message keys).</summary>
    protected virtual string[] PageOptions => [];

    protected virtual Task PageOptionChosenAsync(string choice) => Task.CompletedTask;

    [RelayCommand]
    private async Task ShowSortOptions()
    {
        string[] keys = [MessageKeys.NewestToOldest, MessageKeys.BarcodeAscending, MessageKeys.ItemCodeAscending];
        var choice = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseSortMethod), keys);
        // A cancelled or unknown choice leaves both the sort and the list unchanged.
        if (keys.Contains(choice))
        {
            SelectedCasingSortOption = new SortOption(choice, LocalizationManager.GetString(choice));
            // The current rows are re-sorted in place; nothing is fetched again.
            ScannedItems.ReplaceRange(Sorted(ScannedItems.ToList()));
        }
    }

    /// <summary>Refused scans first, then the tires in the chosen order (newest first unless chosen otherwise).</summary>
    private IEnumerable<TItem> Sorted(List<TItem> items)
    {
        var key = SelectedCasingSortOption.Key;
        var valid = items.Where(x => x.IsValid);
        // Refused rows come first in their current order. Barcode sorting is plain ascending;
        // item-code sorting breaks ties newest first, so two rows with code A scanned 2nd and 5th
        // show 5 then 2; any other key falls back to newest first.
        return items.Where(x => !x.IsValid).Concat(
            key == MessageKeys.BarcodeAscending ? valid.OrderBy(x => x.Barcode)
            : key == MessageKeys.ItemCodeAscending ? valid.OrderBy(x => x.ItemCode).ThenByDescending(x => x.ScannedOrder)
            : valid.OrderByDescending(x => x.ScannedOrder));
    }
}
