/*
 * Adds separate name, address, place and region fields, a local or national choice and a
 * cash-accounts-only box to the account search, and sends them as one advanced query. Loading runs
 * no search. The base FilterAccountsAsync command is overridden, so the inherited search entry
 * point runs this query instead. Results go through the base ShowResults. Tapping a row sets
 * SelectedItem, and the base class turns that into a pick and closes the modal with it. The base
 * favourites choice is set to "All" at construction, so inherited logic that reads
 * IsFavoritesTabSelected treats this screen as a search of all locations.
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
/// Finds account locations by name, address, place and region, local or national accounts, fleets
/// or dealers, and cash accounts only; the pick goes back to the account search.
/// </summary>
public partial class AccountAdvancedSearchViewModel : AccountSearchViewModel
{
    /// <summary>
    /// Every filter also raises CanClearFilters, which decides both whether clearing is offered and
    /// whether a search may run.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanClearFilters))]
    private string? _nameFilter;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanClearFilters))]
    private string? _addressFilter;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanClearFilters))]
    private string? _placeFilter;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanClearFilters))]
    private string? _regionFilter;

    /// <summary>
    /// Its value is sent with every search, but the box is shown only when ShowCashAccountFilter is
    /// true.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanClearFilters))]
    private bool _cashAccountFilter;

    /// <summary>
    /// Its Value must be a LocalNationalFilter, because FilterAccountsAsync casts it without a
    /// check.
    /// </summary>
    [ObservableProperty]
    private SegmentedControlItem _selectedSearchTypeOption;

    public AccountAdvancedSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IAccountService accountService, IConnectivityService connectivityService)
        : base(navigationService, localizationManager, accountService, connectivityService)
    {
        PageTitle = localizationManager.GetString(MessageKeys.AdvancedSearch);
        // The first entry, All, is the default chosen below.
        SearchTypeOptions =
        [
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.All), Value = LocalNationalFilter.All },
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Local), Value = LocalNationalFilter.Local },
            new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.National), Value = LocalNationalFilter.National },
        ];
        // The backing field is set directly, so no change notification is raised during
        // construction.
        _selectedSearchTypeOption = SearchTypeOptions[0];
        // Index 1 of the base options is "All", which makes IsFavoritesTabSelected false and makes
        // NoResultsFoundLabel show the search-results message rather than the no-favourites one.
        SelectedFavoriteOption = FavoritesOptions[1];
    }

    public IList<SegmentedControlItem> SearchTypeOptions { get; }
    public string NameLabel => LocalizationManager.GetString(MessageKeys.Name);
    public string AddressLabel => LocalizationManager.GetString(MessageKeys.Address);
    public string PlaceLabel => LocalizationManager.GetString(MessageKeys.City);
    public string RegionLabel => LocalizationManager.GetString(MessageKeys.StateProvince);
    public string CashAccountLabel => LocalizationManager.GetString(MessageKeys.CashAccountsOnly);
    /// <summary>
    /// Parameters is replaced only when the screen is navigated to, so this value is re-announced
    /// in LoadAsync.
    /// </summary>
    public bool ShowCashAccountFilter => Parameters.IncludeCashAccounts;
    public string ClearLabel => LocalizationManager.GetString(MessageKeys.Clear);
    public string SearchLabel => LocalizationManager.GetString(MessageKeys.Search);
    public string SearchResultsLabel => LocalizationManager.GetString(MessageKeys.SearchResults);

    /// <summary>A search needs at least one filter.</summary>
    public bool CanClearFilters
        => new[] { NameFilter, AddressFilter, PlaceFilter, RegionFilter }.Any(x => !string.IsNullOrWhiteSpace(x)) || CashAccountFilter;

    /// <summary>Nothing is searched until the user gives a filter.</summary>
    protected override Task LoadAsync()
    {
        // The base OnNavigatingTo has just replaced Parameters, so bindings must read
        // ShowCashAccountFilter again.
        OnPropertyChanged(nameof(ShowCashAccountFilter));
        return Task.CompletedTask;
    }

    /// <summary>
    /// The tuple assigns through the generated setters, so each filter and CanClearFilters still
    /// raise change notifications.
    /// </summary>
    [RelayCommand]
    private void ClearFilters()
    {
        (NameFilter, AddressFilter, PlaceFilter, RegionFilter, CashAccountFilter) = (null, null, null, null, false);
        // Old matches are dropped so the list never shows results for filters that are no longer
        // entered.
        SearchResults.Clear();
        NoResultsFound = false;
        ShowResultWarning = false;
    }

    protected override async Task FilterAccountsAsync()
    {
        // For example, a RegionFilter of only spaces counts as empty, so the user gets a dialog
        // and no request is made.
        if (!CanClearFilters)
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.EnterAtLeastOneField));
            return;
        }

        // With Local, IsLocalOnly is true and IsNationalOnly is false. With All, both flags are
        // false.
        var filter = (LocalNationalFilter)SelectedSearchTypeOption.Value!;
        // The resolved FleetDealerFilter goes inside the parameters, while the caller's raw,
        // possibly null, filter is passed separately. MaxSearchResults caps the result, and
        // ShowResults shows the warning when the cap is reached.
        ShowResults(await AccountService.SearchAccountsAsync(
            new AdvancedAccountSearchParameters
            {
                Name = NameFilter,
                Address = AddressFilter,
                Place = PlaceFilter,
                Region = RegionFilter,
                IsLocalOnly = filter == LocalNationalFilter.Local,
                IsNationalOnly = filter == LocalNationalFilter.National,
                IsCashAccountsOnly = CashAccountFilter,
                FleetDealerFilter = FleetDealerFilter,
            },
            Parameters.BillingShopId,
            Parameters.IncludeCashAccounts,
            Parameters.AccountId,
            MaxSearchResults,
            Parameters.FleetDealerFilter,
            Parameters.ShowCustomersOnly));
    }

    /// <summary>
    /// Setting SelectedItem fires the base change handler, which starts PickAsync.
    /// </summary>
    [RelayCommand]
    private void ItemSelected(AccountSearchListItemViewModel item) => SelectedItem = item;
}
