/*
 * Lists the customer locations of one cash account, which arrives as an account search row, and
 * filters them on the device. Navigation loads all locations once into _customers, and FilterItems
 * rebuilds the visible list from that copy on each search. Tapping a customer or creating a new
 * one closes this modal with a fresh search row built by Picked. The account search then returns
 * that row as its pick.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// The customers of a cash account, filtered by name, e-mail or phone; the one picked (or a new
/// one created here) goes back as the account location of the search.
/// </summary>
public partial class CashAccountSearchViewModel : BaseViewModel
{
    private readonly IAccountService _accountService;
    /// <summary>
    /// Set in OnNavigatingTo before any command can use it.
    /// </summary>
    private AccountSearchListItemViewModel _cashAccount = null!;
    private List<CashAccountSearchListItemViewModel> _customers = [];

    [ObservableProperty]
    private string? _searchText;

    [ObservableProperty]
    private string? _accountLabel;

    [ObservableProperty]
    private CashAccountSearchListItemViewModel? _selectedItem;

    [ObservableProperty]
    private bool _isNoResultsVisible;

    public CashAccountSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IAccountService accountService)
        : base(navigationService, localizationManager)
    {
        _accountService = accountService;
        PageTitle = localizationManager.GetString(MessageKeys.lblCustomerName);
    }

    public string SearchPrompt => LocalizationManager.GetString(MessageKeys.Search);
    public string NoResultsFoundText => LocalizationManager.GetString(MessageKeys.NoResultsFound);
    public string AddNewLabel => LocalizationManager.GetString(MessageKeys.AddNewLocation);
    public ObservableRangeCollection<CashAccountSearchListItemViewModel> FilteredItems { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        _cashAccount = (AccountSearchListItemViewModel)parameter;
        AccountLabel = _cashAccount.Account.Name;
        // Loaded once; the list is not refreshed after an add because the screen closes then.
        _customers = (await _accountService.GetLocationsByAccountIdAsync(_cashAccount.Account.Id)).Select(x => new CashAccountSearchListItemViewModel(x)).ToList();
        FilterItems();
        return await base.OnNavigatingTo(parameter);
    }

    partial void OnSelectedItemChanged(CashAccountSearchListItemViewModel? value)
    {
        if (value != null)
            _ = NavigationService.PopModalAsync(Picked(value.Location));
    }

    [RelayCommand]
    private void FilterItems()
    {
        // Empty text shows every customer. For example, "555" keeps any customer whose name,
        // e-mail or phone contains 555.
        var text = SearchText?.Trim() ?? string.Empty;
        // Empty text already matches any non-null field; the length check also keeps customers
        // whose three fields are all null.
        FilteredItems.ReplaceRange(_customers.Where(x => new[] { x.Name, x.Email, x.Phone }.Any(v => v?.Contains(text, StringComparison.CurrentCultureIgnoreCase) == true) || text.Length == 0));
        IsNoResultsVisible = FilteredItems.Count == 0;
    }

    /// <summary>A customer created for the cash account is the one picked.</summary>
    [RelayCommand]
    private async Task AddNewLocationAsync()
    {
        // A created location is fetched again by id, so the returned row holds the stored
        // location.
        var created = await NavigationService.PushModalAsync<AddEditCashAccountViewModel, Account, SearchableAccountLocation>(_cashAccount.Account);
        if (created != null)
            await NavigationService.PopModalAsync(Picked(await _accountService.GetLocationByIdAsync(created.Id)));
    }

    /// <summary>
    /// Built with the same labels that ShowResults passes, and marked as not a favourite.
    /// </summary>
    private AccountSearchListItemViewModel Picked(AccountLocation location)
        => new(new AccountLocationSearchItem { Account = _cashAccount.Account, Location = location, IsFavorite = false },
            LocalizationManager.GetString(MessageKeys.Cash),
            LocalizationManager.GetString(MessageKeys.Local));
}
