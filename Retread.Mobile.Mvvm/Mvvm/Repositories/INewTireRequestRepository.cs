/*
 * Fetches new-tire product categories and submits a new tire product request, both through
 * APIResponse.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories
{
    public interface INewTireRequestRepository
    {
        Task<APIResponse<List<TireCategory>>> GetNewTireProductCategory();
        Task<APIResponse> RequestSaveNewTireProduct(NewTireProductRequest request);
    }
}
