/*
 * Declares HTTP calls addressed by API name, with generic typed overloads for each verb and a
 * settable user token. Initialize takes the endpoint and a timeout that defaults to 600000
 * milliseconds, which is ten minutes.
 */
using System.Net.Http;
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Services;

public interface IHttpClientManager
{
    bool RequestsInProgress { get; }
    Task<APIResponse> Delete(string apiName);
    Task Delete<T>(string apiName, T data);
    Task<U> Delete<U>(string apiName);
    Task<U> Delete<U, V>(string apiName, V data) where V : class;
    Task<HttpResponseMessage> Get(string apiName);
    Task<U> Get<U, V>(string apiName, V data);
    Task<U> Get<U>(string apiName, int depth = 0);
    void Initialize(string apiEndPoint, double httpClientTimeoutMilliSeconds = 600000);
    Task<U> Patch<U, V>(string apiName, V data, int depth = 0);
    /// <summary>
    /// Post is the only method that accepts a CancellationToken.
    /// </summary>
    Task<U> Post<U, V>(string apiName, V data, int depth = 0, CancellationToken cancellationToken = default);
    Task<T> Put<T>(string apiName, T data);
    Task<U> Put<U, V>(string apiName, V data);
    void SetUserToken(string userToken);
}
