using System.Net.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Requests for tire products the catalogue lacks, sent to the server at once (they need a
/// connection); the tire categories come from the server too, in their display order.
/// </summary>
internal class NewTireRequestService(INewTireRequestRepository repository) : INewTireRequestService
{
    public async Task<List<TireCategory>> GetNewTireProductCategory()
    {
        try
        {
            var response = await repository.GetNewTireProductCategory();
            return response.IsSuccess ? [.. response.Data.OrderBy(x => x.SortOrder)] : [];
        }
        catch (HttpRequestException)
        {
            return [];
        }
    }

    public async Task<APIResponse> RequestSaveNewTireProduct(NewTireProductRequest request)
    {
        try
        {
            return await repository.RequestSaveNewTireProduct(request);
        }
        catch (HttpRequestException)
        {
            return new APIResponse { ErrorCode = ErrorCodes.ServiceQueryFailure, ErrorMessage = MessageKeys.InternetConnectionRequired };
        }
    }
}
