/*
 * Reviews a tire audit row by row, each row a summary of scanned against on-hand tires. A subclass
 * calls Open with the site, snapshot and type label first. OnNavigatedTo reads the summaries from
 * the server and has CreateItemAsync build each item and the name it sorts by. It flags rows
 * changed since the previous load and gets the scanned and not-scanned totals from CountAsync.
 * FilterAndSort builds ReviewItems from the kept list using the variance filter and sort key.
 * Completing confirms with a message that includes the subclass's not-scanned text, checks the
 * connection, closes the snapshot on the server and pops two pages.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

/// <summary>
/// The review of a casing or finished-goods audit: the tires scanned against those on hand, per
/// item code, size, pattern and grade, filtered (all, or those with a variance) and sorted. A row
/// changed since the list was last loaded is marked recently updated. Completing closes the audit.
/// </summary>
public abstract partial class TireAuditReviewViewModel<TItem>(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// The sort choices offered, in this order. The first is the default.
    /// </summary>
    private static readonly string[] SortKeys = [MessageKeys.ItemCodeAscending, MessageKeys.ItemCodeDescending, MessageKeys.QtyVarAscending, MessageKeys.QtyVarDescending];

    /// <summary>
    /// The summary is kept for the variance filter and sort, and the name for the item-code sort.
    /// </summary>
    private List<(TItem Item, TireInventorySummary Summary, string Name)> _items = [];
    /// <summary>
    /// Null before the first load, so no row is flagged then; afterwards it is the UTC time of the
    /// last load.
    /// </summary>
    private DateTime? _loadedAt;

    protected IInventorySnapshotService InventorySnapshotService { get; } = inventorySnapshotService;
    protected ICachedMasterDataProvider CachedMasterData { get; } = cachedMasterData;

    [ObservableProperty] private RetreadShop _site = null!;
    [ObservableProperty] private InventorySnapshot _snapshot = null!;
    [ObservableProperty] private string _typeLabel = null!;
    [ObservableProperty] private long _totalScannedQuantity;
    [ObservableProperty] private long _notScannedQuantity;
    [ObservableProperty] private SortOption _selectedCasingSortOption = null!;
    [ObservableProperty] private SegmentedControlItem _selectedVarianceFilterOption = null!;

    public ObservableRangeCollection<TItem> ReviewItems { get; } = [];

    public List<SegmentedControlItem> VarianceFilterOptions { get; } =
    [
        new() { Text = localizationManager.GetString(MessageKeys.All), Value = MessageKeys.All },
        new() { Text = localizationManager.GetString(MessageKeys.Variance), Value = MessageKeys.Variance },
    ];

    public string StartDateLabel => LocalizationManager.GetString(MessageKeys.StartDate);
    public string ReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.ReferenceNumber);
    public string ScannedLabel => LocalizationManager.GetString(MessageKeys.Scanned);
    public string NotScannedLabel => LocalizationManager.GetString(MessageKeys.NotScanned);
    public string SortByLabel => LocalizationManager.GetString(MessageKeys.SortBy);
    public string RecentlyUpdatedLabel => LocalizationManager.GetString(MessageKeys.RecentlyUpdated);
    public string TotalLabel => LocalizationManager.GetString(MessageKeys.Total);
    public string VarianceLabel => LocalizationManager.GetString(MessageKeys.Variance);

    /// <summary>The message that completing tells of the tires not scanned.</summary>
    protected abstract string NotScannedMessageKey { get; }

    /// <summary>A row of a summary, with the names it is sorted by.</summary>
    protected abstract Task<(TItem Item, string Name)> CreateItemAsync(TireInventorySummary summary, bool needsReview);

    /// <summary>The audit's tires: how many are scanned, how many are not.</summary>
    protected abstract Task<(long Scanned, long NotScanned)> CountAsync();

    protected void Open(RetreadShop site, InventorySnapshot snapshot, string typeLabel)
    {
        Site = site;
        Snapshot = snapshot;
        TypeLabel = typeLabel;
        PageTitle = LocalizationManager.GetString(MessageKeys.InventoryReview);
        // ??= keeps a sort and filter already chosen if Open runs again on this instance.
        // FilterAndSort needs both to be non-null.
        SelectedCasingSortOption ??= new SortOption(SortKeys[0], LocalizationManager.GetString(SortKeys[0]));
        SelectedVarianceFilterOption ??= VarianceFilterOptions[0];
    }

    /// <summary>Runs on arrival and on each return from a row's tires.</summary>
    public override async Task OnNavigatedTo()
    {
        var items = new List<(TItem, TireInventorySummary, string)>();
        foreach (var summary in await InventorySnapshotService.GetTireInventorySummaryForReviewAsync(Snapshot.Id))
        {
            // A row counts as recently updated when its UTC UpdatedAt is later than the previous
            // load.
            var (item, name) = await CreateItemAsync(summary, summary.UpdatedAt.ToUniversalTime() > _loadedAt);
            items.Add((item, summary, name));
        }

        _items = items;
        _loadedAt = DateTime.UtcNow;
        (TotalScannedQuantity, NotScannedQuantity) = await CountAsync();
        FilterAndSort();
        await base.OnNavigatedTo();
    }

    [RelayCommand]
    private void FilterAndSort()
    {
        // With the variance filter, rows whose variance is null or 0 are dropped. For example -2
        // and 3 stay.
        var shown = _items.Where(x => SelectedVarianceFilterOption.Value as string != MessageKeys.Variance || x.Summary.QuantityVariance.GetValueOrDefault() != 0);
        var key = SelectedCasingSortOption.Key;
        // A null variance sorts before any number when ascending and after when descending. Any
        // key not matched here, the default included, sorts by name ascending. LINQ ordering is
        // stable, so ties keep the server's order.
        ReviewItems.ReplaceRange((key == MessageKeys.QtyVarAscending ? shown.OrderBy(x => x.Summary.QuantityVariance)
            : key == MessageKeys.QtyVarDescending ? shown.OrderByDescending(x => x.Summary.QuantityVariance)
            : key == MessageKeys.ItemCodeDescending ? shown.OrderByDescending(x => x.Name)
            : shown.OrderBy(x => x.Name)).Select(x => x.Item));
    }

    [RelayCommand]
    private async Task ShowSortOptions()
    {
        var choice = await NavigationService.ShowActionSheetAsync(LocalizationManager.GetString(MessageKeys.ChooseSortMethod), SortKeys);
        // Only a listed key changes the sort. Any other result keeps the present one.
        if (SortKeys.Contains(choice))
        {
            SelectedCasingSortOption = new SortOption(choice, LocalizationManager.GetString(choice));
            FilterAndSort();
        }
    }

    /// <summary>Once confirmed, the server closes the audit and the user is back at the audit list.</summary>
    [RelayCommand]
    private async Task CompleteReview()
    {
        if (!await NavigationService.ShowConfirmationAsync(
                $"{LocalizationManager.GetString(MessageKeys.ConfirmCompleteReview)} {LocalizationManager.GetString(NotScannedMessageKey)}",
                LocalizationManager.GetString(MessageKeys.CompleteReview),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            || !await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        IsBusy = true;
        // As in the raw-material review, the completion time is local device time, and only
        // Success lets the page close.
        var result = await InventorySnapshotService.CompleteInventorySnapshotAsync(Snapshot.Id, DateTime.Now);
        IsBusy = false;
        if (result != ErrorCodes.Success)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage), LocalizationManager.GetString(MessageKeys.Error));
            return;
        }

        // Both pops must run to leave the review.
        await NavigationService.PopAsync(false);
        await NavigationService.PopAsync();
    }
}
