/*
 * Lets a caller pick an account location. The caller's AccountSearchViewModelParameters scope
 * every query by billing shop, cash accounts, account id, fleet or dealer filter, and customers
 * only. Navigation stores the parameters and loads the favourites, falling back to all locations
 * when there are none. Every search goes through the overridable FilterAccountsAsync, and every
 * result set goes through ShowResults, which rebuilds the rows and the empty and cap flags.
 * Tapping a row sets SelectedItem, whose change handler starts PickAsync. PickAsync may first open
 * the cash customer screen, stores a pick found online on the device, and returns the pick by
 * closing this modal.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// Finds an account location for the screen that opened it and returns the one picked: from the
/// user's favourites, or by name among all (fleets, dealers or both), on the device or online, or
/// through the advanced search. A cash account's customer is picked on a further screen.
/// Favourites are marked and unmarked from each row's menu.
/// </summary>
public partial class AccountSearchViewModel : BaseViewModel
{
    /// <summary>
    /// The cap is sent to the service and is also the warning threshold: exactly 100 rows already
    /// show ResultWarningLabel, whose text key names a top-100 limit.
    /// </summary>
    protected const int MaxSearchResults = 100;
    protected readonly IAccountService AccountService;
    private readonly IConnectivityService _connectivityService;
    /// <summary>
    /// Set when a pick starts and cleared only when the cash customer step is cancelled, so one
    /// instance returns at most one pick.
    /// </summary>
    private bool _isPicking;

    [ObservableProperty]
    private string? _searchText;

    /// <summary>
    /// Its Value is a bool: true means favourites and false means all locations.
    /// </summary>
    [ObservableProperty]
    private SegmentedControlItem _selectedFavoriteOption;

    /// <summary>
    /// Its Value is a FleetDealerFilter, and it is used only when the caller fixed none.
    /// </summary>
    [ObservableProperty]
    private SegmentedControlItem _selectedAccountType;

    [ObservableProperty]
    private bool _showResultWarning;

    /// <summary>
    /// A non-null value starts PickAsync. It is reset to null after a cancelled pick so that
    /// tapping the same row raises a change again.
    /// </summary>
    [ObservableProperty]
    private AccountSearchListItemViewModel? _selectedItem;

    [ObservableProperty]
    private bool _noResultsFound;

    [ObservableProperty]
    private bool _isSearchOnlineButtonVisible;

    public AccountSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IAccountService accountService, IConnectivityService connectivityService)
        : base(navigationService, localizationManager)
    {
        AccountService = accountService;
        _connectivityService = connectivityService;
        PageTitle = localizationManager.GetString(MessageKeys.SelectAccount);
        // Other code uses FavoritesOptions[1] to mean "All", so the order of these two entries is
        // fixed.
        FavoritesOptions =
        [
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Favourites), Value = true },
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.All), Value = false },
        ];
        AccountTypeOptions =
        [
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.All), Value = FleetDealerFilter.Both },
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Fleet), Value = FleetDealerFilter.Fleet },
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Dealer), Value = FleetDealerFilter.Dealer },
        ];
        // Opens on favourites, and LoadAsync may switch to all.
        _selectedFavoriteOption = FavoritesOptions[0];
        _selectedAccountType = AccountTypeOptions[0];
    }

    /// <summary>
    /// Holds defaults until OnNavigatingTo replaces it with the caller's parameters.
    /// </summary>
    protected AccountSearchViewModelParameters Parameters { get; private set; } = new();

    public string SearchPrompt => LocalizationManager.GetString(MessageKeys.SearchAccountLocationPrompt);
    public bool ShowAdvancedSearch => true;
    public IList<SegmentedControlItem> FavoritesOptions { get; }
    public bool IsFavoritesTabSelected => SelectedFavoriteOption.Value is true;
    public bool ShowFavorites => true;
    public IList<SegmentedControlItem> AccountTypeOptions { get; }
    /// <summary>
    /// The account type choice is shown only when the caller left the fleet/dealer filter open.
    /// </summary>
    public bool ShowAccountTypeFilter => Parameters.FleetDealerFilter == null;
    public string ResultWarningLabel => LocalizationManager.GetString(MessageKeys.Top100ResultsDisplayedPleaseRefineSearchToNarrowResults);
    public ObservableRangeCollection<AccountSearchListItemViewModel> SearchResults { get; } = [];
    /// <summary>
    /// Shows the no-favourites text only on the favourites tab with no search text. ShowResults
    /// re-announces it after each search.
    /// </summary>
    public string NoResultsFoundLabel => LocalizationManager.GetString(IsFavoritesTabSelected && string.IsNullOrWhiteSpace(SearchText) ? MessageKeys.NoFavouritesExist : MessageKeys.NoSearchResultsMessage);
    public string SearchOnlineLabel => LocalizationManager.GetString(MessageKeys.SearchOnline);

    /// <summary>
    /// The caller's filter wins: with Parameters set to Dealer and Fleet selected on screen,
    /// queries use Dealer.
    /// </summary>
    protected FleetDealerFilter FleetDealerFilter => Parameters.FleetDealerFilter ?? (FleetDealerFilter)SelectedAccountType.Value!;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // Must come before LoadAsync, which reads Parameters.
        Parameters = parameter as AccountSearchViewModelParameters ?? new();
        await LoadAsync();
        return await base.OnNavigatingTo(parameter);
    }

    /// <summary>Opens on the favourites, or on all account locations when the user has none.</summary>
    protected virtual async Task LoadAsync()
    {
        // With no favourites, the first call yields zero rows, the tab switches to All, and the
        // second call searches all locations with the current, usually empty, text.
        await FilterAccountsAsync();
        if (SearchResults.Count == 0)
        {
            SelectedFavoriteOption = FavoritesOptions[1];
            await FilterAccountsAsync();
        }
    }

    /// <summary>
    /// IsFavoritesTabSelected is computed, so it must be announced when the option changes.
    /// </summary>
    partial void OnSelectedFavoriteOptionChanged(SegmentedControlItem value) => OnPropertyChanged(nameof(IsFavoritesTabSelected));

    partial void OnSelectedItemChanged(AccountSearchListItemViewModel? value)
    {
        if (value != null)
            _ = PickAsync(value);
    }

    /// <summary>A search typed in the search bar looks among all account locations.</summary>
    [RelayCommand]
    private Task FilterViaSearchBarAsync()
    {
        // Typed searches always switch to the All tab.
        SelectedFavoriteOption = FavoritesOptions[1];
        return FilterAccountsAsync();
    }

    /// <summary>The favourites, or all account locations, that match the search text and the account type.</summary>
    [RelayCommand]
    protected virtual async Task FilterAccountsAsync()
    {
        // Favourites are filtered on the device by a case-insensitive match of the trimmed text
        // against location name, account name and alias, so "  acme " matches "ACME Tyres" and
        // null names never match. The All branch sends the text to the service with no
        // local/national restriction.
        var items = IsFavoritesTabSelected
            ? (await AccountService.GetUserFavoritesAsync(Parameters.BillingShopId, Parameters.IncludeCashAccounts, Parameters.AccountId, FleetDealerFilter, Parameters.ShowCustomersOnly))
                .Where(x => string.IsNullOrWhiteSpace(SearchText) || new[] { x.Location?.LocationName, x.Account.Name, x.Account.Alias }
                    .Any(n => n?.Contains(SearchText.Trim(), StringComparison.CurrentCultureIgnoreCase) == true))
                .ToList()
            : await AccountService.SearchAccountsAsync(SearchText ?? string.Empty, Parameters.IncludeCashAccounts, Parameters.AccountId, MaxSearchResults, FleetDealerFilter, LocalNationalFilter.All, Parameters.ShowCustomersOnly);
        ShowResults(items);
        // The online button appears only after an empty result on the All tab with text typed.
        IsSearchOnlineButtonVisible = NoResultsFound && !IsFavoritesTabSelected && !string.IsNullOrWhiteSpace(SearchText);
    }

    [RelayCommand]
    private async Task SearchOnlineSelectedAsync()
    {
        // Without internet the command does nothing and shows no message.
        if (!await _connectivityService.IsInternetAvailableAsync())
            return;

        // The online query uses only the text and the fleet/dealer filter. The rows are marked
        // online so PickAsync stores the chosen one locally.
        ShowResults(await AccountService.SearchAccountLocationsOnline(new AdvancedAccountSearchParameters
        {
            Name = SearchText,
            FleetDealerFilter = FleetDealerFilter,
            IsCashAccountsOnly = false,
        }), isOnline: true);
        // Hidden after one online try, even if it found nothing.
        IsSearchOnlineButtonVisible = false;
    }

    /// <summary>The advanced search returns its pick, which is then this screen's pick.</summary>
    [RelayCommand]
    private async Task GoToAdvancedViewAsync()
    {
        // The advanced screen gets the same Parameters. Its pick closes this modal too and is
        // passed on to this screen's caller, while a null result leaves this screen open.
        var picked = await NavigationService.PushModalAsync<AccountAdvancedSearchViewModel, AccountSearchViewModelParameters, AccountSearchListItemViewModel>(Parameters);
        if (picked != null)
            await NavigationService.PopModalAsync(picked);
    }

    [RelayCommand]
    private async Task ShowContextMenuAsync(AccountSearchListItemViewModel item)
    {
        // Rows without a location have no favourite to add or remove, so no menu is shown.
        if (item.Location == null)
            return;

        // The sheet offers only the one action that fits the current state and returns the chosen
        // key.
        var action = await NavigationService.ShowActionSheetAsync(item.LocationDisplay!, item.IsFavorite ? MessageKeys.RemoveFromFavourites : MessageKeys.AddToFavourites);
        // The flag changes only when the service reports success. A dismissed sheet or a failed
        // call returns without a refresh.
        if (action == MessageKeys.AddToFavourites && await AccountService.AddUserFavoriteAsync(item.Location.Id))
            item.IsFavorite = true;
        else if (action == MessageKeys.RemoveFromFavourites && await AccountService.RemoveUserFavoriteAsync(item.Location.Id))
            item.IsFavorite = false;
        else
            return;

        // On the favourites tab a removed favourite must drop out of the list, so the list is
        // reloaded.
        if (IsFavoritesTabSelected)
            await FilterAccountsAsync();
    }

    protected void ShowResults(List<AccountLocationSearchItem> items, bool isOnline = false)
    {
        // The labels are looked up once per result set and handed to every row.
        var cash = LocalizationManager.GetString(MessageKeys.Cash);
        var local = LocalizationManager.GetString(MessageKeys.Local);
        SearchResults.ReplaceRange(items.Select(x => new AccountSearchListItemViewModel(x, cash, local) { IsOnline = isOnline }));
        NoResultsFound = SearchResults.Count == 0;
        // Greater-or-equal, because the service never returns more than MaxSearchResults rows.
        ShowResultWarning = SearchResults.Count >= MaxSearchResults;
        OnPropertyChanged(nameof(NoResultsFoundLabel));
    }

    /// <summary>
    /// Returns the picked location; a cash account's customer is picked first, and a location
    /// found online is kept on the device.
    /// </summary>
    private async Task PickAsync(AccountSearchListItemViewModel item)
    {
        if (_isPicking)
            return;

        _isPicking = true;
        item.IsSelected = true;
        // A cash account row without a location needs its customer picked first. Any other row is
        // the pick itself.
        var picked = item.IsCashAccount && item.Location == null
            ? await NavigationService.PushModalAsync<CashAccountSearchViewModel, AccountSearchListItemViewModel, AccountSearchListItemViewModel>(item)
            : item;
        // A cancelled customer pick deselects the row and clears the guard so another row can be
        // picked.
        if (picked == null)
        {
            item.IsSelected = false;
            SelectedItem = null;
            _isPicking = false;
            return;
        }

        // The check reads the tapped row, so a customer picked under an online cash account is
        // also stored.
        if (item.IsOnline)
            await AccountService.AddSelectionToLocalDatabaseAsync(picked);

        // _isPicking stays true after this, because the modal is closing with the pick.
        await NavigationService.PopModalAsync(picked);
    }
}
