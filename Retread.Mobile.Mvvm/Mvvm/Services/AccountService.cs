/*
 * Searches the accounts and account locations synced to the local database, and stores new
 * locations, online picks and fetched profiles there. Every local search goes through FindAsync,
 * which loads all active accounts and locations, turns them into account/location rows, applies
 * the shared filters and then a match function from the caller. The public search methods differ
 * only in that function and the filter values they pass. Entities are stored as SearchableAccount
 * and SearchableAccountLocation and returned as Account and AccountLocation through the static
 * Mapper. Favourites are read from the favourites repository under the signed-in user's id.
 */
using System.Linq.Expressions;
using System.Net.Http;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Repositories;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// The accounts and account locations synced to the device: searches (by text, or by name,
/// address, place and region), the user's favourite locations, cash-account customers, account
/// profiles, and the online search whose picks are then kept on the device. A cash account is
/// found as the account itself (no location): its customers are its locations.
/// </summary>
internal class AccountService(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager,
    IUserSessionService userSessionService,
    IUserFavoriteRepository userFavoriteRepository,
    IEnumerable<ISupportMasterDataSync> masterData,
    ILogger<AccountService> logger) : IAccountService
{
    /// <summary>
    /// Maps both ways between the stored and the returned types; the ForMember rules sit on the
    /// reverse maps, so when an Account or AccountLocation is stored, a null name or alias becomes
    /// an empty string.
    /// </summary>
    private static readonly IMapper Mapper = new MapperConfiguration(config =>
    {
        config.CreateMap<SearchableAccount, Account>().ReverseMap()
            .ForMember(x => x.Name, x => x.NullSubstitute(string.Empty))
            .ForMember(x => x.Alias, x => x.NullSubstitute(string.Empty));
        config.CreateMap<SearchableAccountLocation, AccountLocation>().ReverseMap()
            .ForMember(x => x.LocationName, x => x.NullSubstitute(string.Empty))
            .ForMember(x => x.Alias, x => x.NullSubstitute(string.Empty));
    }).CreateMapper();

    /// <summary>
    /// The match keeps only favourites, and a favourite needs a location, so cash-account rows
    /// never appear here; -1 means no limit.
    /// </summary>
    public Task<List<AccountLocationSearchItem>> GetUserFavoritesAsync(long? billingShopId, bool includeCashAccounts, long? accountId, FleetDealerFilter? fleetDealerFilter, bool showCustomersOnly = false)
        => FindAsync((_, _, isFavorite) => isFavorite, billingShopId, includeCashAccounts, accountId, -1, fleetDealerFilter, LocalNationalFilter.All, showCustomersOnly);

    /// <summary>
    /// No billing-shop filter is applied; the place is the location's, or the account's when the
    /// location or its place is missing.
    /// </summary>
    public Task<List<AccountLocationSearchItem>> SearchAccountsAsync(string searchText, bool includeCashAccounts, long? accountId, int maxSearchResults, FleetDealerFilter? fleetDealerFilter, LocalNationalFilter localNationalFilter = LocalNationalFilter.All, bool showCustomersOnly = false)
        => FindAsync(
            (account, location, _) => Contains(searchText, account.Name, account.Alias, account.SAPNumber, location?.LocationName, location?.Alias, location?.SAPNumber, location?.PlaceName ?? account.PlaceName),
            null, includeCashAccounts, accountId, maxSearchResults, fleetDealerFilter, localNationalFilter, showCustomersOnly);

    /// <summary>
    /// IsCashAccountsOnly also lets cash accounts through the include filter, without which such a
    /// search would always be empty; a fleetDealerFilter argument overrides the one in the
    /// parameters.
    /// </summary>
    public Task<List<AccountLocationSearchItem>> SearchAccountsAsync(AdvancedAccountSearchParameters parameters, long? billingShopId, bool includeCashAccounts, long? accountId, int maxSearchResults, FleetDealerFilter? fleetDealerFilter, bool showCustomersOnly)
        => FindAsync(
            (account, location, _) => Matches(parameters, account, location),
            billingShopId, includeCashAccounts || parameters.IsCashAccountsOnly, accountId, maxSearchResults, fleetDealerFilter ?? parameters.FleetDealerFilter, LocalNationalFilter.All, showCustomersOnly);

    /// <summary>The locations of the dealers (accounts that are not fleets) the billing shop serves.</summary>
    public async Task<List<AccountLocation>> GetDealerAccountLocationsAsync(long billingShopId)
        => (await FindAsync((_, location, _) => location != null, billingShopId, false, null, -1, FleetDealerFilter.Dealer, LocalNationalFilter.All, false))
            .Select(x => x.Location).ToList();

    /// <summary>
    /// A null id matches no row and a deleted location counts as missing; both give null.
    /// </summary>
    public async Task<AccountLocation> GetLocationByIdAsync(long? accountLocationId)
        => await dbFactory.ReadAsync(db => db.AccountLocations.FirstOrDefaultAsync(x => x.Id == accountLocationId && !x.Deleted)) is { } location
            ? Mapper.Map<AccountLocation>(location) : null!;

    public async Task<Account> GetAccountByIdAsync(long? accountId)
        => await dbFactory.ReadAsync(db => db.Accounts.FirstOrDefaultAsync(x => x.Id == accountId && !x.Deleted)) is { } account
            ? Mapper.Map<Account>(account) : null!;

    public Task<bool> AddUserFavoriteAsync(long locationId)
        => userFavoriteRepository.AddUserFavoriteAccountLocationAsync(userSessionService.CurrentUserContext.User.Id, locationId);

    public Task<bool> RemoveUserFavoriteAsync(long locationId)
        => userFavoriteRepository.RemoveUserFavoriteAccountLocationAsync(userSessionService.CurrentUserContext.User.Id, locationId);

    /// <summary>
    /// Active, non-deleted locations of the account, ordered by location name, with no limit.
    /// </summary>
    public async Task<List<AccountLocation>> GetLocationsByAccountIdAsync(long accountId)
        => (await GetLocationsAsync(x => x.AccountId == accountId)).Select(x => Mapper.Map<AccountLocation>(x)).ToList();

    /// <summary>
    /// The predicate is applied in the database after the active and not-deleted filter; a negative
    /// maxSearchResults means no limit.
    /// </summary>
    public Task<List<SearchableAccountLocation>> GetLocationsAsync(Expression<Func<SearchableAccountLocation, bool>> predicate, int maxSearchResults = -1)
        => dbFactory.ReadAsync(db => db.AccountLocations.Where(x => x.IsActive && !x.Deleted).Where(predicate)
            .OrderBy(x => x.LocationName).Take(maxSearchResults < 0 ? int.MaxValue : maxSearchResults).ToListAsync());

    /// <summary>Creates the location on the server and keeps the server's copy; null when the server refuses it or cannot be reached.</summary>
    public async Task<SearchableAccountLocation> CreateNewAccountLocationAsync(AccountLocation accountLoc)
    {
        try
        {
            // The device keeps the server's copy of the location, mapped to the stored type,
            // rather than the object passed in.
            var response = await httpClientManager.Post<APIResponse<AccountLocation>, AccountLocation>("api/accounts/locations", accountLoc);
            if (!response.IsSuccess)
            {
                return null!;
            }

            var location = Mapper.Map<SearchableAccountLocation>(response.Data);
            await using var db = await dbFactory.CreateDbContextAsync();
            db.AccountLocations.Add(location);
            await db.SaveChangesAsync();
            return location;
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The account location was not created");
            return null!;
        }
    }

    /// <summary>
    /// The profile of the location, or else of its account: the one kept on the device, or else
    /// the server's, which is then kept. Null when there is none.
    /// </summary>
    public async Task<AccountProfileSummary> GetProfileByAccountLocationIdAsync(long? accountId, long? accountLocationId)
    {
        // All profiles of the account are read so that the location's own profile wins over the
        // account-wide one, whose AccountLocationId is null: with profiles for location 12 and for
        // no location, asking for 12 gives the first and asking for 15 the second.
        var profiles = await dbFactory.ReadAsync(db => db.AccountProfiles.Where(x => x.AccountId == accountId).ToListAsync());
        if ((profiles.FirstOrDefault(x => x.AccountLocationId == accountLocationId) ?? profiles.FirstOrDefault(x => x.AccountLocationId == null)) is { } held)
        {
            return held;
        }

        try
        {
            // The server is asked only when the device holds neither profile.
            var response = await httpClientManager.Get<APIResponse<AccountProfileSummary>>($"api/accounts/{accountId}/profile?accountLocationId={accountLocationId}");
            if (response.IsSuccess)
            {
                await using var db = await dbFactory.CreateDbContextAsync();
                // A fetched profile is stored before it is returned; a refused request stores
                // nothing and gives null.
                db.AccountProfiles.Add(response.Data);
                await db.SaveChangesAsync();
            }

            return response.IsSuccess ? response.Data : null!;
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "No account profile was fetched");
            return null!;
        }
    }

    /// <summary>
    /// Cash accounts are included and there is no limit; the text is not matched against location
    /// SAP numbers or places.
    /// </summary>
    public Task<List<AccountLocationSearchItem>> GetAccountsAsync(string searchText, long? retreadShopId, FleetDealerFilter typeFilter, LocalNationalFilter localNationalFilter)
        => FindAsync(
            (account, location, _) => Contains(searchText, account.Name, account.Alias, account.SAPNumber, location?.LocationName, location?.Alias),
            retreadShopId, true, null, -1, typeFilter, localNationalFilter, false);

    /// <summary>
    /// Any row counts, including deleted or inactive ones.
    /// </summary>
    public Task<bool> DeviceHasAccountRecords() => dbFactory.ReadAsync(db => db.Accounts.AnyAsync());

    public Task<bool> DeviceHasAccountLocationRecords() => dbFactory.ReadAsync(db => db.AccountLocations.AnyAsync());

    /// <summary>
    /// Single throws unless exactly one account sync is registered in masterData.
    /// </summary>
    public Task RefreshAccountDataAsync() => masterData.OfType<MasterDataSync<SearchableAccount>>().Single().PullAsync(userSessionService.CurrentUserContext);

    public Task RefreshAccountLocationDataAsync() => masterData.OfType<MasterDataSync<SearchableAccountLocation>>().Single().PullAsync(userSessionService.CurrentUserContext);

    public async Task<List<AccountLocationSearchItem>> SearchAccountLocationsOnline(AdvancedAccountSearchParameters parameters)
    {
        var response = await httpClientManager.Post<APIResponse<List<AccountLocationSearchItem>>, AdvancedAccountSearchParameters>("api/accounts/search", parameters);
        // A refused search gives an empty list; a network failure propagates.
        return response.IsSuccess ? response.Data : [];
    }

    /// <summary>Keeps an account location found online on the device, so later searches find it there.</summary>
    public async Task AddSelectionToLocalDatabaseAsync(AccountSearchListItemViewModel selection)
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        // The account is always added, and its location only when the selection has one.
        db.Accounts.Add(Mapper.Map<SearchableAccount>(selection.Account));
        if (selection.Location != null)
        {
            db.AccountLocations.Add(Mapper.Map<SearchableAccountLocation>(selection.Location));
        }

        await db.SaveChangesAsync();
    }

    /// <summary>Whether the account location meets the advanced filters: each one given is found in one of the fields it names.</summary>
    private static bool Matches(AdvancedAccountSearchParameters parameters, SearchableAccount account, SearchableAccountLocation? location)
        => Contains(parameters.Name, account.Name, account.Alias, location?.LocationName, location?.Alias)
            && Contains(parameters.Address, location?.AddressLine1 ?? account.AddressLine1, location?.AddressLine2 ?? account.AddressLine2)
            && Contains(parameters.Place, location?.PlaceName ?? account.PlaceName, location?.PostalCode ?? account.PostalCode)
            && Contains(parameters.Region, location?.RegionName ?? account.RegionName, location?.RegionNameShort ?? account.RegionNameShort)
            && (!parameters.IsLocalOnly || account.AccountTypeId == (byte)AccountTypeIds.Local)
            && (!parameters.IsNationalOnly || account.AccountTypeId == (byte)AccountTypeIds.National)
            && (!parameters.IsCashAccountsOnly || account.AccountTypeId == (byte)AccountTypeIds.CashAccount);

    /// <summary>
    /// Blank text matches everything; otherwise the trimmed text must occur in at least one
    /// non-null field, ignoring case under the current culture, so " smi " matches "Smithfield".
    /// </summary>
    private static bool Contains(string? text, params string?[] fields)
        => string.IsNullOrWhiteSpace(text) || fields.Any(x => x?.Contains(text.Trim(), StringComparison.CurrentCultureIgnoreCase) == true);

    /// <summary>
    /// The active account locations (and cash accounts) that match and pass the filters, the
    /// user's favourites marked, ordered by name; at most <paramref name="maxSearchResults"/> of
    /// them unless it is negative.
    /// </summary>
    private async Task<List<AccountLocationSearchItem>> FindAsync(
        Func<SearchableAccount, SearchableAccountLocation?, bool, bool> match,
        long? billingShopId,
        bool includeCashAccounts,
        long? accountId,
        int maxSearchResults,
        FleetDealerFilter? fleetDealerFilter,
        LocalNationalFilter localNationalFilter,
        bool showCustomersOnly)
    {
        // The favourite location ids are held as a set for the per-row check below.
        var favorites = (await userFavoriteRepository.GetFavoriteLocationsByUserIdAsync(userSessionService.CurrentUserContext.User.Id))
            .Select(x => x.AccountLocationId).ToHashSet();
        // All active, non-deleted accounts (only the given one when accountId is set) and all
        // active, non-deleted locations are loaded and then filtered in memory, with the locations
        // grouped by account id.
        var (accounts, locations) = await dbFactory.ReadAsync(async db => (
            await db.Accounts.Where(x => x.IsActive && !x.Deleted && (accountId == null || x.Id == accountId)).ToListAsync(),
            (await db.AccountLocations.Where(x => x.IsActive && !x.Deleted).ToListAsync()).ToLookup(x => x.AccountId)));
        // A cash account gives one row with no location, and any other account gives one row per
        // location, so an account without locations gives no row. A location without an assigned
        // billing shop passes any shop, cash-account rows pass the billing-shop and customers-only
        // checks, and the rows are sorted by location or account name, ignoring case, before the
        // limit is taken.
        var rows = accounts.SelectMany(account => account.AccountTypeId == (byte)AccountTypeIds.CashAccount
            ? [(account, location: (SearchableAccountLocation?)null)]
            : locations[account.Id].Select(location => (account, location: (SearchableAccountLocation?)location)));

        // A fleet location is one marked so, or else one of an account marked so; a cash account
        // is neither, and is kept whatever the fleet/dealer filter.
        return rows
            .Where(x => includeCashAccounts || x.account.AccountTypeId != (byte)AccountTypeIds.CashAccount)
            .Where(x => billingShopId == null || x.location?.AssignedBillingShopId == null || x.location.AssignedBillingShopId == billingShopId)
            .Where(x => fleetDealerFilter is null or FleetDealerFilter.Both || x.location == null
                || (x.location?.IsFleet ?? x.account.IsFleet ?? false) == (fleetDealerFilter == FleetDealerFilter.Fleet))
            .Where(x => localNationalFilter switch
            {
                LocalNationalFilter.Local => x.account.AccountTypeId == (byte)AccountTypeIds.Local,
                LocalNationalFilter.National => x.account.AccountTypeId == (byte)AccountTypeIds.National,
                _ => true,
            })
            .Where(x => !showCustomersOnly || x.location == null
                || x.location.AccountLocationTypeId is (byte)AccountLocationTypeIds.Customer or (byte)AccountLocationTypeIds.CashAccount)
            .Select(x => (x.account, x.location, isFavorite: x.location != null && favorites.Contains(x.location.Id)))
            .Where(x => match(x.account, x.location, x.isFavorite))
            .Select(x => new AccountLocationSearchItem
            {
                Account = Mapper.Map<Account>(x.account),
                Location = x.location == null ? null! : Mapper.Map<AccountLocation>(x.location),
                IsFavorite = x.isFavorite,
            })
            .OrderBy(x => x.Location?.LocationName ?? x.Account.Name, StringComparer.CurrentCultureIgnoreCase)
            .Take(maxSearchResults < 0 ? int.MaxValue : maxSearchResults)
            .ToList();
    }
}
