/*
 * Declares account and account-location lookups: user favorites, simple and advanced searches,
 * lookups by id, and refreshes of account data. The search methods return
 * AccountLocationSearchItem lists, while the predicate-based GetLocationsAsync returns
 * SearchableAccountLocation records. FleetDealerFilter is nullable in three of the search methods,
 * and showCustomersOnly defaults to false wherever it has a default.
 */
using System.Linq.Expressions;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.Services;

public interface IAccountService
{
    Task<List<AccountLocationSearchItem>> GetUserFavoritesAsync(long? billingShopId, bool includeCashAccounts, long? accountId, FleetDealerFilter? fleetDealerFilter, bool showCustomersOnly = false);
    /// <summary>
    /// In this text overload, localNationalFilter defaults to LocalNationalFilter.All when omitted.
    /// </summary>
    Task<List<AccountLocationSearchItem>> SearchAccountsAsync(string searchText, bool includeCashAccounts, long? accountId, int maxSearchResults, FleetDealerFilter? fleetDealerFilter, LocalNationalFilter localNationalFilter = LocalNationalFilter.All, bool showCustomersOnly = false);
    /// <summary>
    /// This advanced overload takes an AdvancedAccountSearchParameters object and a billing shop id
    /// instead of free text. It has no default for showCustomersOnly.
    /// </summary>
    Task<List<AccountLocationSearchItem>> SearchAccountsAsync(AdvancedAccountSearchParameters parameters, long? billingShopId, bool includeCashAccounts, long? accountId, int maxSearchResults, FleetDealerFilter? fleetDealerFilter, bool showCustomersOnly);
    Task<List<AccountLocation>> GetDealerAccountLocationsAsync(long billingShopId);

    Task<AccountLocation> GetLocationByIdAsync(long? accountLocationId);
    Task<Account> GetAccountByIdAsync(long? accountId);

    Task<bool> AddUserFavoriteAsync(long locationId);
    Task<bool> RemoveUserFavoriteAsync(long locationId);

    Task<List<AccountLocation>> GetLocationsByAccountIdAsync(long accountId);

    /// <summary>
    /// maxSearchResults defaults to -1 when omitted. The predicate is an expression tree, so a
    /// query provider can translate it instead of running it only in memory.
    /// </summary>
    Task<List<SearchableAccountLocation>> GetLocationsAsync(Expression<Func<SearchableAccountLocation, bool>> predicate, int maxSearchResults = -1);
    Task<SearchableAccountLocation> CreateNewAccountLocationAsync(AccountLocation accountLoc);

    Task<AccountProfileSummary> GetProfileByAccountLocationIdAsync(long? accountId, long? accountLocationId);

    Task<List<AccountLocationSearchItem>> GetAccountsAsync(string searchText, long? retreadShopId, FleetDealerFilter typeFilter, LocalNationalFilter localNationalFilter);

    /// <summary>
    /// This check, the one below and the two refresh methods form pairs: one member of each pair is
    /// for accounts and the other for account locations.
    /// </summary>
    Task<bool> DeviceHasAccountRecords();
    Task<bool> DeviceHasAccountLocationRecords();
    Task RefreshAccountDataAsync();
    Task RefreshAccountLocationDataAsync();

    /// <summary>
    /// Takes only the parameters object, with no shop, cash-account or result-count arguments.
    /// </summary>
    Task<List<AccountLocationSearchItem>> SearchAccountLocationsOnline(AdvancedAccountSearchParameters parameters);

    /// <summary>
    /// Takes a view-model search item, not a data model.
    /// </summary>
    Task AddSelectionToLocalDatabaseAsync(AccountSearchListItemViewModel selection);
}
