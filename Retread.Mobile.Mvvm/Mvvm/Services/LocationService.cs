using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>The storage locations of a retread shop, as synced into the local database.</summary>
internal class LocationService(ILocationRepository locationRepository) : ILocationService
{
    public Task<List<Location>> GetLocationsByRetreadShopIdAsync(long retreadShopId) => locationRepository.GetLocationsByRetreadShopIdAsync(retreadShopId);
}
