/*
 * Sends each service checkpoint step to the API through Call, which turns an HttpRequestException
 * into an unsuccessful APIResponse instead of letting it propagate. Two methods unwrap that
 * response: completion reports only IsSuccess, and the NRT rule returns only Data.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The service checkpoint is done on the server (api/servicecheckpoint/...). Without the server a
/// call answers as refused, with the InternetConnectionRequired message.
/// </summary>
internal class ServiceCheckpointRepository(IHttpClientManager httpClientManager, ILogger<ServiceCheckpointRepository> logger) : IServiceCheckpointRepository
{
    public Task<APIResponse<ServiceCheckpointCasingResult>> LookupBarcodeAsync(string barcode, long retreadShopId)
        => Call(() => httpClientManager.Post<APIResponse<ServiceCheckpointCasingResult>, ServiceCheckpointCasingQuery>(
            "api/servicecheckpoint/lookup", new ServiceCheckpointCasingQuery { Barcode = barcode, RetreadShopId = retreadShopId }));

    /// <summary>
    /// Any failure, whether reported by the server or caused by the network, becomes false.
    /// </summary>
    public async Task<bool> CompleteServiceCheckpointRequest(CompleteServiceCheckpointQuery request)
        => (await Call(() => httpClientManager.Post<APIResponse<object>, CompleteServiceCheckpointQuery>("api/servicecheckpoint/complete", request))).IsSuccess;

    /// <summary>
    /// Data is returned without checking IsSuccess. After Call's fallback, the caller gets whatever
    /// a new APIResponse leaves in Data.
    /// </summary>
    public async Task<ScrappingRule> GetNRTRuleIdAsync(long customerLocationId)
        => (await Call(() => httpClientManager.Get<APIResponse<ScrappingRule>>($"api/servicecheckpoint/nrtrule/{customerLocationId}"))).Data;

    public Task<APIResponse<ServiceCheckpointCasingResult>> UpdateCasingAsync(Casing casing)
        => Call(() => httpClientManager.Put<APIResponse<ServiceCheckpointCasingResult>, Casing>("api/servicecheckpoint/casing", casing));

    /// <summary>
    /// Only HttpRequestException is caught; other exceptions, including cancellation, pass through.
    /// The fallback carries ServiceQueryFailure and the InternetConnectionRequired message key.
    /// </summary>
    private async Task<APIResponse<T>> Call<T>(Func<Task<APIResponse<T>>> call)
    {
        try
        {
            return await call();
        }
        catch (HttpRequestException e)
        {
            logger.LogWarning(Events.FailedApiCall, e, "The service checkpoint could not reach the server");
            return new APIResponse<T> { ErrorCode = ErrorCodes.ServiceQueryFailure, ErrorMessage = MessageKeys.InternetConnectionRequired };
        }
    }
}
