/*
 * Reads and changes a user's favorite account locations, and reads favorite tire sizes, brands and
 * patterns for an account location.
 */
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface IUserFavoriteRepository
    {
        Task<List<UserFavoriteAccountLocationMapping>> GetFavoriteLocationsByUserIdAsync(long userId);

        /// <summary>
        /// Add and remove take the same user and location pair and each report the result as a
        /// bool.
        /// </summary>
        Task<bool> AddUserFavoriteAccountLocationAsync(long userId, long locationId);

        Task<bool> RemoveUserFavoriteAccountLocationAsync(long userId, long locationId);

        Task<List<UserFavoriteTireSize>> GetFavoriteTireSizesByAccountLocationIdAsync(long accountLocationId);

        Task<List<UserFavoriteTireBrand>> GetFavoriteTireBrandsByAccountLocationIdAsync(long accountLocationId);

        Task<List<UserFavoriteTirePattern>> GetFavoriteTirePatternsByAccountLocationIdAsync(long accountLocationId);
    }
}
