/*
 * Wraps each pending NRT endpoint as a single HTTP call and returns the API's APIResponse as is.
 * There is no local storage and no exception handling, so a network failure reaches the caller.
 * Headers are created, fetched per shop or by id, deleted and completed by id; details are saved
 * and deleted separately.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>The API's pending NRT reviews: casings by barcode, headers per site, their details.</summary>
internal class PendingNRTRepository(IHttpClientManager httpClientManager) : IPendingNRTRepository
{
    /// <summary>
    /// Uri.EscapeDataString keeps characters such as spaces, &amp; or # inside the barcode query
    /// value instead of breaking the query string.
    /// </summary>
    public Task<APIResponse<PendingNRTCasingDetails>> GetCasingByBarcodeAsync(string barcode)
        => httpClientManager.Get<APIResponse<PendingNRTCasingDetails>>($"api/pendingnrt/casings?barcode={Uri.EscapeDataString(barcode)}");

    /// <summary>
    /// The site id is sent as the retreadShopId query parameter.
    /// </summary>
    public Task<APIResponse<List<PendingNRTHeader>>> GetPendingNRTHeadersBySiteAsync(long siteId)
        => httpClientManager.Get<APIResponse<List<PendingNRTHeader>>>($"api/pendingnrt/headers?retreadShopId={siteId}");

    public Task<APIResponse<PendingNRTHeader>> GetPendingNRTHeaderByIdAsync(long headerId)
        => httpClientManager.Get<APIResponse<PendingNRTHeader>>($"api/pendingnrt/headers/{headerId}");

    public Task<APIResponse<PendingNRTHeader>> CreateNewPendingNRTHeaderAsync(PendingNRTHeaderCreateRequest request)
        => httpClientManager.Post<APIResponse<PendingNRTHeader>, PendingNRTHeaderCreateRequest>("api/pendingnrt/headers", request);

    public Task<APIResponse> SavePendingNRTDetailAsync(PendingNRTDetail detail)
        => httpClientManager.Post<APIResponse, PendingNRTDetail>("api/pendingnrt/details", detail);

    public Task<APIResponse> DeletePendingNRTHeaderAsync(long headerId)
        => httpClientManager.Delete($"api/pendingnrt/headers/{headerId}");

    public Task<APIResponse> DeletePendingNRTDetailAsync(long detailId)
        => httpClientManager.Delete($"api/pendingnrt/details/{detailId}");

    /// <summary>
    /// The header id is sent both in the route and in the body. DeviceInfo is the platform and the
    /// OS version string joined by a space.
    /// </summary>
    public Task<APIResponse> CompleteReviewAsync(long headerId)
        => httpClientManager.Post<APIResponse, PendingNRTCompleteReviewQuery>($"api/pendingnrt/headers/{headerId}/complete",
            new PendingNRTCompleteReviewQuery { HeaderId = headerId, DeviceInfo = $"{DeviceInfo.Platform} {Environment.OSVersion}" });
}
