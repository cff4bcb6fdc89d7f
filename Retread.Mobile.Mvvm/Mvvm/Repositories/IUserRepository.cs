/*
 * Reads Collector records by id, all of them, or those for one retread shop.
 */
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IUserRepository
{
    /// <summary>
    /// collectorId is nullable, so a caller may pass null.
    /// </summary>
    Task<Collector> GetCollectorByIdAsync(long? collectorId);

    Task<List<Collector>> GetCollectorsAsync();

    Task<List<Collector>> GetCollectorsAsync(long retreadShopId);
}
