/*
 * Lists the tires behind one row of a tire audit's review and filters them by scan state. A
 * subclass must call OpenAsync with the site, snapshot and row before OnNavigatedTo runs.
 * OpenAsync fills the header from the row and names from cached master data, and it selects the
 * "All" option. OnNavigatedTo asks the server for the row's tires by its full key. The subclass's
 * CreateItem builds each item with account and location names, and its scanned flag is kept
 * alongside. Filter then fills DetailItems from that list with the selected option.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit;

/// <summary>
/// The tires of one row of a casing or finished-goods audit's review: the row's counts, and its
/// tires filtered to all, the scanned or the not scanned.
/// </summary>
public abstract partial class TireAuditDetailViewModel<TItem>(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// TItem is opaque here, so the scanned flag is kept beside each item for Filter to test.
    /// </summary>
    private List<(TItem Item, bool IsScanned)> _items = [];
    private InventorySnapshot _snapshot = null!;
    private TireInventorySummary _summary = null!;

    /// <summary>
    /// Exposed so subclasses can resolve further names.
    /// </summary>
    protected ICachedMasterDataProvider CachedMasterData { get; } = cachedMasterData;

    [ObservableProperty] private RetreadShop _site = null!;
    [ObservableProperty] private string _itemCode = null!;
    [ObservableProperty] private string _tireSize = null!;
    [ObservableProperty] private string _tirePattern = null!;
    [ObservableProperty] private string _finishedGoodItemTwoOrThreePartCode = null!;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(GradeFormatted))] private string _grade = null!;
    [ObservableProperty] private long _scannedQuantity;
    [ObservableProperty] private long _onHandQuantity;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(VarianceAsDecimal))] private long _quantityVariance;
    [ObservableProperty] private SegmentedControlItem _selectedScannedFilterOption = null!;

    public ObservableRangeCollection<TItem> DetailItems { get; } = [];

    /// <summary>
    /// Each Value is a message key that Filter compares against; Text is only for display.
    /// </summary>
    public List<SegmentedControlItem> ScannedFilterOptions { get; } =
    [
        new() { Text = localizationManager.GetString(MessageKeys.All), Value = MessageKeys.All },
        new() { Text = localizationManager.GetString(MessageKeys.Scanned), Value = MessageKeys.Scanned },
        new() { Text = localizationManager.GetString(MessageKeys.NotScanned), Value = MessageKeys.NotScanned },
    ];

    public string GradeFormatted => string.IsNullOrWhiteSpace(Grade) ? string.Empty : $"({Grade})";
    /// <summary>
    /// The row's variance widened from long to decimal.
    /// </summary>
    public decimal VarianceAsDecimal => QuantityVariance;

    public string ScannedLabel => LocalizationManager.GetString(MessageKeys.Scanned);
    public string TotalLabel => LocalizationManager.GetString(MessageKeys.Total);
    public string VarianceLabel => LocalizationManager.GetString(MessageKeys.Variance);
    public string NotScannedLabel => LocalizationManager.GetString(MessageKeys.NotScanned);

    /// <summary>A tire's row, with its account and location names.</summary>
    protected abstract TItem CreateItem(TireInventorySummaryDetail detail, string accountName, string accountLocationName);

    /// <summary>The row's names and counts come with it; its tires are read from the server.</summary>
    protected async Task OpenAsync(RetreadShop site, InventorySnapshot snapshot, TireInventorySummary summary)
    {
        (Site, _snapshot, _summary) = (site, snapshot, summary);
        PageTitle = LocalizationManager.GetString(MessageKeys.InventoryReview);
        ItemCode = await CachedMasterData.GetItemCodeByIdAsync(summary.ItemCodeId);
        // A row without a tire size gets a null TireSize and no lookup.
        TireSize = summary.TireSizeId == null ? null! : await CachedMasterData.GetTireSizeByIdAsync(summary.TireSizeId.Value);
        // A retread pattern, when the row has one, takes the place of the tire pattern.
        TirePattern = summary.RetreadPatternId == null ? await CachedMasterData.GetTirePatternByIdAsync(summary.TirePatternId) : await CachedMasterData.GetRetreadPatternByIdAsync(summary.RetreadPatternId);
        FinishedGoodItemTwoOrThreePartCode = summary.FinishedGoodItemTwoOrThreePartCode;
        Grade = summary.Grade;
        (ScannedQuantity, OnHandQuantity, QuantityVariance) = (summary.ScannedQuantity ?? 0, summary.OnHandQuantity ?? 0, summary.QuantityVariance ?? 0);
        // Filter reads this option, so it must be set before OnNavigatedTo calls Filter. Otherwise
        // reading Value fails on null.
        SelectedScannedFilterOption = ScannedFilterOptions[0];
    }

    public override async Task OnNavigatedTo()
    {
        var items = new List<(TItem, bool)>();
        // The row's whole key selects the tires: item code, size, both patterns, grade and part
        // code.
        foreach (var detail in await inventorySnapshotService.GetTireInventorySummaryDetailsForReviewAsync(_snapshot.Id, _summary.ItemCodeId, _summary.TireSizeId,
                     _summary.TirePatternId, _summary.RetreadPatternId, _summary.Grade, _summary.FinishedGoodItemTwoOrThreePartCode))
        {
            // Two cached name lookups per tire, awaited one after another.
            items.Add((CreateItem(detail, await CachedMasterData.GetAccountNameByIdAsync(detail.AccountId), await CachedMasterData.GetAccountLocationNameByIdAsync(detail.AccountLocationId)), detail.IsScanned));
        }

        _items = items;
        // The current option is applied again to the fresh list, so a return from another page
        // keeps the chosen segment.
        Filter();
        await base.OnNavigatedTo();
    }

    [RelayCommand]
    private void Filter()
    {
        var option = SelectedScannedFilterOption.Value as string;
        // "All" keeps every tire. "Scanned" keeps those scanned, and any other value keeps those
        // not scanned. Example: with three tires of which two are scanned, "Not scanned" shows
        // one. ReplaceRange swaps the contents in one step.
        DetailItems.ReplaceRange(_items.Where(x => option == MessageKeys.All || x.IsScanned == (option == MessageKeys.Scanned)).Select(x => x.Item));
    }
}
