/*
 * Declares two calls: one loads the tire categories for a new product request, and one submits
 * that request and returns an APIResponse.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.Services;
public interface INewTireRequestService
{
    Task<List<TireCategory>> GetNewTireProductCategory();

    Task<APIResponse> RequestSaveNewTireProduct(NewTireProductRequest request);

}
