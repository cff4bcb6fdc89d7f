/*
 * Reads a user's favourite account locations, and each account location's favourite sizes, brands
 * and patterns, from the local database. Only active, undeleted rows are returned, and the tire
 * favourites are ordered by Rank. Adding and removing a favourite location both go to the API
 * through SaveAsync, which writes the mapping the server returns into the local table only when
 * the call succeeds.
 */
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The user's favourite account locations, and the favourite tire sizes, brands and patterns of
/// each account location. A favourite location is added or removed on the server
/// (api/userfavorites/locations/{id}) and then stored as the server answered.
/// </summary>
internal class UserFavoriteRepository(
    IDbContextFactory<RetreadMobileDbContext> dbFactory,
    IHttpClientManager httpClientManager,
    ILogger<UserFavoriteRepository> logger) : IUserFavoriteRepository
{
    /// <summary>
    /// Only mappings flagged active and not deleted are returned, with no ordering applied.
    /// </summary>
    public Task<List<UserFavoriteAccountLocationMapping>> GetFavoriteLocationsByUserIdAsync(long userId)
        => dbFactory.ReadAsync(db => db.UserFavoriteAccountLocationMappings.Where(x => x.UserId == userId && x.IsActive && !x.Deleted).ToListAsync());

    /// <summary>
    /// The location id travels in the route, and the body is an empty object.
    /// </summary>
    public Task<bool> AddUserFavoriteAccountLocationAsync(long userId, long locationId)
        => SaveAsync(() => httpClientManager.Post<APIResponse<UserFavoriteAccountLocationMapping>, object>($"api/userfavorites/locations/{locationId}", new { }));

    public Task<bool> RemoveUserFavoriteAccountLocationAsync(long userId, long locationId)
        => SaveAsync(() => httpClientManager.Delete<APIResponse<UserFavoriteAccountLocationMapping>>($"api/userfavorites/locations/{locationId}"));

    public Task<List<UserFavoriteTireSize>> GetFavoriteTireSizesByAccountLocationIdAsync(long accountLocationId)
        => dbFactory.ReadAsync(db => db.UserFavoriteTireSizes.Where(x => x.AccountLocationId == accountLocationId && x.IsActive && !x.Deleted).OrderBy(x => x.Rank).ToListAsync());

    public Task<List<UserFavoriteTireBrand>> GetFavoriteTireBrandsByAccountLocationIdAsync(long accountLocationId)
        => dbFactory.ReadAsync(db => db.UserFavoriteTireBrands.Where(x => x.AccountLocationId == accountLocationId && x.IsActive && !x.Deleted).OrderBy(x => x.Rank).ToListAsync());

    public Task<List<UserFavoriteTirePattern>> GetFavoriteTirePatternsByAccountLocationIdAsync(long accountLocationId)
        => dbFactory.ReadAsync(db => db.UserFavoriteTirePatterns.Where(x => x.AccountLocationId == accountLocationId && x.IsActive && !x.Deleted).OrderBy(x => x.Rank).ToListAsync());

    /// <summary>
    /// Returns the API's IsSuccess. An HttpRequestException is logged and gives false; other
    /// exceptions propagate.
    /// </summary>
    private async Task<bool> SaveAsync(Func<Task<APIResponse<UserFavoriteAccountLocationMapping>>> call)
    {
        try
        {
            var response = await call();
            if (response.IsSuccess)
            {
                await using var db = await dbFactory.CreateDbContextAsync();
                // The row is added exactly as the server returned it in Data, so SaveChangesAsync
                // inserts it.
                db.UserFavoriteAccountLocationMappings.Add(response.Data);
                await db.SaveChangesAsync();
            }

            return response.IsSuccess;
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The favourite location was not saved");
            return false;
        }
    }
}
