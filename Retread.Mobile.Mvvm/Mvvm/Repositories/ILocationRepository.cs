/*
 * Returns the Location records for one retread shop.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface ILocationRepository
{
    Task<List<Location>> GetLocationsByRetreadShopIdAsync(long retreadShopId);
}
