/*
 * Passes straight through to the API: a GET for the tire categories and a POST for a new tire
 * product request. Nothing is stored locally, and callers check the returned APIResponse
 * themselves.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>The API's tire categories and its requests for new tire products.</summary>
internal class NewTireRequestRepository(IHttpClientManager httpClientManager) : INewTireRequestRepository
{
    public Task<APIResponse<List<TireCategory>>> GetNewTireProductCategory()
        => httpClientManager.Get<APIResponse<List<TireCategory>>>("api/newtireproducts/categories");

    public Task<APIResponse> RequestSaveNewTireProduct(NewTireProductRequest request)
        => httpClientManager.Post<APIResponse, NewTireProductRequest>("api/newtireproducts/requests", request);
}
