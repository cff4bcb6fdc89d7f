/*
 * Loads a raw-material audit's summaries for review and shows them through the chosen filter and
 * sort. OnNavigatingTo takes the audit from its parameter. OnNavigatedTo then reads the summaries
 * from the server and pairs each with a barcode and description from cached master data. It keeps
 * the whole list in _items and shows only what Options.Apply returns from it. The filter-and-sort
 * modal hands back new options, which are applied again to _items without reloading. Completing
 * asks for confirmation, checks for a connection, asks the server to close the snapshot and pops
 * two pages.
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
/// The variance of each of the audit's items against the stock, filtered and sorted as chosen.
/// An item changed since the list was last loaded is marked recently updated. Completing the
/// audit closes it on the server.
/// </summary>
public partial class InventoryReviewViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    ICachedMasterDataProvider cachedMasterData,
    IConnectivityService connectivityService) : BaseViewModel(navigationService, localizationManager)
{
    /// <summary>
    /// Kept so the detail page gets the same audit parameters along with the tapped item.
    /// </summary>
    private InventoryReviewViewModelParameters _audit = null!;
    /// <summary>
    /// The unfiltered list. It lets a change of options rebuild ReviewItems without a server call.
    /// </summary>
    private List<InventoryReviewListItemViewModel> _items = [];
    /// <summary>
    /// Null until the first load. Comparing a DateTime with a null DateTime? is false, so nothing
    /// is marked on the first load. Example: the list loads at 10:00 UTC and an item is then
    /// changed at 10:05 on its detail page; on return 10:05 &gt; 10:00 marks it.
    /// </summary>
    private DateTime? _loadedAt;

    [ObservableProperty]
    private RetreadShop _site = null!;

    [ObservableProperty]
    private InventorySnapshot _snapshot = null!;

    [ObservableProperty]
    private string _typeLabel = null!;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedFilterOptionText), nameof(SelectedSortOptionText))]
    private ReviewFilterSortOptions _options = ReviewFilterSortOptions.Default;

    [ObservableProperty]
    private ObservableCollection<InventoryReviewListItemViewModel> _reviewItems = [];

    /// <summary>
    /// The options hold message keys; the text shown is their localised string.
    /// </summary>
    public string SelectedFilterOptionText => LocalizationManager.GetString(Options.FilterOption);
    public string SelectedSortOptionText => LocalizationManager.GetString(Options.SortOption);

    public string StartDateLabel => LocalizationManager.GetString(MessageKeys.StartDate);
    public string ReferenceNumberLabel => LocalizationManager.GetString(MessageKeys.ReferenceNumber);
    public string FilterByLabel => LocalizationManager.GetString(MessageKeys.FilterBy);
    public string SortByLabel => LocalizationManager.GetString(MessageKeys.SortBy);
    public string CompleteReviewLabel => LocalizationManager.GetString(MessageKeys.CompleteReview);
    public string RecentlyUpdatedLabel => LocalizationManager.GetString(MessageKeys.RecentlyUpdated);
    public string CountLabel => LocalizationManager.GetString(MessageKeys.Count);
    public string QtyVarLabel => LocalizationManager.GetString(MessageKeys.QtyVarLabel);
    public string WeightVarLabel => LocalizationManager.GetString(MessageKeys.WeightVariance);

    /// <summary>The parameter names the site and the audit.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // A direct cast, so a parameter of any other type throws. Site, Snapshot and TypeLabel
        // must be set here because OnNavigatedTo reads Snapshot and Site.
        _audit = (InventoryReviewViewModelParameters)parameter;
        Site = _audit.Site!;
        Snapshot = _audit.Snapshot!;
        TypeLabel = _audit.SnapshotType!;
        PageTitle = LocalizationManager.GetString(MessageKeys.InventoryReview);
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>Runs on arrival and on each return from an item's counts.</summary>
    public override async Task OnNavigatedTo()
    {
        var items = new List<InventoryReviewListItemViewModel>();
        // Lookups run one after another, one cached master-data call per summary.
        foreach (var summary in await inventorySnapshotService.GetPCTInventorySummaryForReviewAsync(Snapshot.Id))
        {
            var (barcode, description) = await cachedMasterData.GetRawMaterialAsync(Site.Id, summary.PCTBrandPatternWidthId, summary.CushionGumId);
            // UpdatedAt is converted to UTC so it compares like with like against _loadedAt, which
            // is taken from UtcNow.
            items.Add(new InventoryReviewListItemViewModel { InventorySummary = summary, Barcode = barcode, Description = description, NeedsReview = summary.UpdatedAt.ToUniversalTime() > _loadedAt });
        }

        _items = items;
        // Taken after the summaries are read, so the next return marks only changes made after
        // this load.
        _loadedAt = DateTime.UtcNow;
        // A new collection replaces the old one, so the view rebinds to the whole filtered and
        // sorted list.
        ReviewItems = new ObservableCollection<InventoryReviewListItemViewModel>(Options.Apply(_items));
        await base.OnNavigatedTo();
    }

    [RelayCommand]
    private async Task ShowFilterSortOptions()
    {
        // The present options go in as the modal's starting values. A null result leaves both the
        // options and the list as they were.
        var options = await NavigationService.PushModalAsync<ReviewFilterSortOptionsViewModel, ReviewFilterSortOptions, ReviewFilterSortOptions>(Options);
        if (options != null)
        {
            Options = options;
            ReviewItems = new ObservableCollection<InventoryReviewListItemViewModel>(Options.Apply(_items));
        }
    }

    [RelayCommand]
    private Task GoToDetail(InventoryReviewListItemViewModel item)
        => NavigationService.PushAsync<InventoryDetailViewModel, (InventoryReviewViewModelParameters, InventoryReviewListItemViewModel)>((_audit, item));

    /// <summary>Once confirmed, the server closes the audit and the user is back at the audit list.</summary>
    [RelayCommand]
    private async Task CompleteReview()
    {
        // The connection is checked only after the user confirms. Declining either check returns
        // before anything is sent.
        if (!await NavigationService.ShowConfirmationAsync(
                LocalizationManager.GetString(MessageKeys.CompleteAuditConfirmation),
                LocalizationManager.GetString(MessageKeys.CompleteReview),
                LocalizationManager.GetString(MessageKeys.Yes),
                LocalizationManager.GetString(MessageKeys.No))
            || !await connectivityService.IsInternetAvailableAsync(true))
        {
            return;
        }

        IsBusy = true;
        // The completion time is the device's local time.
        var result = await inventorySnapshotService.CompleteInventorySnapshotAsync(Snapshot.Id, DateTime.Now);
        IsBusy = false;
        // Any code other than Success shows one generic error and keeps the user on this page.
        if (result != ErrorCodes.Success)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage), LocalizationManager.GetString(MessageKeys.Error));
            return;
        }

        // Two pages are popped, the first with false and the second with the default. Both calls
        // must run for the user to leave the review.
        await NavigationService.PopAsync(false);
        await NavigationService.PopAsync();
    }
}
