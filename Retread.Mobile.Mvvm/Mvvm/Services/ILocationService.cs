/*
 * Lists locations for one retread shop, looked up by its id.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface ILocationService
{
    Task<List<Location>> GetLocationsByRetreadShopIdAsync(long retreadShopId);
}
