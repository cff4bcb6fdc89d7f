/*
 * Wraps each pending NRT repository call so callers get plain values instead of API responses.
 * DataAsync returns the response data or the type's default, and SucceedsAsync returns whether the
 * call succeeded. Both turn only an HttpRequestException into that failure value, so any other
 * exception reaches the caller. The header list is the one result where null is turned into an
 * empty list.
 */
using System.Net.Http;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Pending NRT reviews live on the server (the screens check the connection first); a refused or
/// failed call gives null, an empty list or false.
/// </summary>
internal class PendingNRTService(IPendingNRTRepository repository) : IPendingNRTService
{
    public Task<PendingNRTCasingDetails> GetCasingByBarcodeAsync(string barcode)
        => DataAsync(() => repository.GetCasingByBarcodeAsync(barcode));

    /// <summary>
    /// A refused or unreachable call makes DataAsync return null, and the ?? turns that into an
    /// empty list, so callers can enumerate the result without a null check.
    /// </summary>
    public async Task<List<PendingNRTHeader>> GetPendingNRTHeadersBySiteAsync(long siteId)
        => await DataAsync(() => repository.GetPendingNRTHeadersBySiteAsync(siteId)) ?? [];

    public Task<PendingNRTHeader> GetPendingNRTHeaderByIdAsync(long headerId)
        => DataAsync(() => repository.GetPendingNRTHeaderByIdAsync(headerId));

    public Task<PendingNRTHeader> CreateNewPendingNRTHeaderAsync(PendingNRTHeaderCreateRequest request)
        => DataAsync(() => repository.CreateNewPendingNRTHeaderAsync(request));

    public Task<bool> SavePendingNRTDetailAsync(PendingNRTDetail detail) => SucceedsAsync(() => repository.SavePendingNRTDetailAsync(detail));

    public Task<bool> DeletePendingNRTHeaderAsync(long headerId) => SucceedsAsync(() => repository.DeletePendingNRTHeaderAsync(headerId));

    public Task<bool> DeletePendingNRTDetailAsync(long detailId) => SucceedsAsync(() => repository.DeletePendingNRTDetailAsync(detailId));

    public Task<bool> CompleteReviewAsync(long headerId) => SucceedsAsync(() => repository.CompleteReviewAsync(headerId));

    private static async Task<T> DataAsync<T>(Func<Task<APIResponse<T>>> call)
    {
        try
        {
            var response = await call();
            // A response marked failed gives default instead of its Data, so nothing it carries
            // reaches the caller.
            return response.IsSuccess ? response.Data : default!;
        }
        catch (HttpRequestException)
        {
            return default!;
        }
    }

    private static async Task<bool> SucceedsAsync(Func<Task<APIResponse>> call)
    {
        try
        {
            // Only the success flag is kept; the error code and message of a refused call are
            // dropped here.
            return (await call()).IsSuccess;
        }
        catch (HttpRequestException)
        {
            return false;
        }
    }
}
