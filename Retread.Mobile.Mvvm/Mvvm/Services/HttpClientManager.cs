/*
 * Every public verb funnels into the generic SendAsync, which sends through the raw SendAsync and
 * then reads the body as JSON into the caller's type. The raw SendAsync builds the client from the
 * settings service on first use, attaches the token held by SetUserToken, counts the call as in
 * flight and retries connection failures after a growing pause. The client, the token and the
 * counter are shared by all calls on the instance, so a new token or endpoint applies to every
 * later request. A GET with data first turns the object's simple members into a query string.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Calls the company's REST API with JSON over one HttpClient. The address is the mobile service
/// URL setting, read on the first call unless Initialize gave one. Every call carries the app type,
/// the API version (x-api-version) and, once signed in, the user's token. An answer that is not
/// JSON and not a success throws HttpRequestException; a refusal in JSON (an APIResponse with its
/// ErrorCode) is returned as it is.
/// </summary>
public class HttpClientManager(ISettingsService settingsService, ILogger<HttpClientManager> logger) : IHttpClientManager
{
    /// <summary>The version of the API contract this app was built against.</summary>
    private const string ApiVersion = "1.0";

    /// <summary>A call that cannot reach the server is tried this many times more (depth counts them).</summary>
    private const int MaxRetries = 2;

    /// <summary>
    /// Web defaults mean camelCase names and case-insensitive reading, for request bodies,
    /// responses and the query strings built by WithQuery alike.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);
    private HttpClient? _client;
    private string? _userToken;
    /// <summary>
    /// Changed only through Interlocked, so overlapping calls keep the count exact.
    /// </summary>
    private int _requestsInProgress;

    public bool RequestsInProgress => _requestsInProgress > 0;

    /// <summary>
    /// The default timeout of 600000 ms is ten minutes.
    /// </summary>
    public void Initialize(string apiEndPoint, double httpClientTimeoutMilliSeconds = 600000)
    {
        var client = new HttpClient
        {
            BaseAddress = new Uri(apiEndPoint.EndsWith('/') ? apiEndPoint : apiEndPoint + "/"),
            Timeout = TimeSpan.FromMilliseconds(httpClientTimeoutMilliSeconds),
        };
        client.DefaultRequestHeaders.Add(Authentication.ApiVersion, ApiVersion);
        client.DefaultRequestHeaders.Add(Authentication.AppType, Authentication.AppTypeValue);
        client.DefaultRequestHeaders.Add(Authentication.AuthenticationType, Authentication.WithPassword);
        // Swaps in the new client atomically and disposes the previous one, so a later Initialize
        // replaces the address and headers for the calls that follow.
        Interlocked.Exchange(ref _client, client)?.Dispose();
    }

    /// <summary>
    /// A null or empty token clears it, and requests then go out with no Authorization header.
    /// </summary>
    public void SetUserToken(string userToken) => _userToken = string.IsNullOrEmpty(userToken) ? null : userToken;

    /// <summary>
    /// The caller gets the raw response with no status check and owns its disposal.
    /// </summary>
    public Task<HttpResponseMessage> Get(string apiName) => SendAsync(HttpMethod.Get, apiName, null, 0, default);

    public Task<U> Get<U>(string apiName, int depth = 0) => SendAsync<U>(HttpMethod.Get, apiName, null, depth);

    public Task<U> Get<U, V>(string apiName, V data) => SendAsync<U>(HttpMethod.Get, WithQuery(apiName, data), null, 0);

    public Task<U> Post<U, V>(string apiName, V data, int depth = 0, CancellationToken cancellationToken = default)
        => SendAsync<U>(HttpMethod.Post, apiName, data, depth, cancellationToken);

    public Task<T> Put<T>(string apiName, T data) => SendAsync<T>(HttpMethod.Put, apiName, data, 0);

    public Task<U> Put<U, V>(string apiName, V data) => SendAsync<U>(HttpMethod.Put, apiName, data, 0);

    public Task<U> Patch<U, V>(string apiName, V data, int depth = 0) => SendAsync<U>(HttpMethod.Patch, apiName, data, depth);

    public Task<APIResponse> Delete(string apiName) => SendAsync<APIResponse>(HttpMethod.Delete, apiName, null, 0);

    public Task Delete<T>(string apiName, T data) => SendAsync<APIResponse>(HttpMethod.Delete, apiName, data, 0);

    public Task<U> Delete<U>(string apiName) => SendAsync<U>(HttpMethod.Delete, apiName, null, 0);

    public Task<U> Delete<U, V>(string apiName, V data) where V : class => SendAsync<U>(HttpMethod.Delete, apiName, data, 0);

    private async Task<U> SendAsync<U>(HttpMethod method, string apiName, object? body, int depth, CancellationToken cancellationToken = default)
    {
        using var response = await SendAsync(method, apiName, body, depth, cancellationToken);
        // A failing status with a JSON body is read like a success, so an APIResponse refusal
        // reaches the caller with its ErrorCode; only a non-JSON failure throws.
        if (!response.IsSuccessStatusCode && response.Content.Headers.ContentType?.MediaType != "application/json")
        {
            logger.LogWarning(Events.FailedApiCall, "{Method} {ApiName} answered {StatusCode}", method, apiName, response.StatusCode);
            response.EnsureSuccessStatusCode();
        }

        return (await response.Content.ReadFromJsonAsync<U>(JsonOptions, cancellationToken))!;
    }

    private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string apiName, object? body, int depth, CancellationToken cancellationToken)
    {
        if (_client == null)
        {
            Initialize(await settingsService.GetMobileServiceUrlAsync());
        }

        // The body is serialized by its runtime type, so members of a derived type are sent too.
        using var request = new HttpRequestMessage(method, apiName)
        {
            Content = body == null ? null : JsonContent.Create(body, body.GetType(), options: JsonOptions),
        };
        if (_userToken != null)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _userToken);
        }

        // During a retry the outer call is still inside its try, so one logical call counts 2
        // until the retry ends.
        Interlocked.Increment(ref _requestsInProgress);
        try
        {
            return await _client!.SendAsync(request, cancellationToken);
        }
        catch (HttpRequestException e) when (depth < MaxRetries)
        {
            logger.LogWarning(Events.FailedApiCall, e, "{Method} {ApiName} failed, trying again", method, apiName);
            // The pause is 250 ms at depth 0 and 500 ms at depth 1; at depth 2 the filter fails
            // and the next catch rethrows, giving three attempts in all. Cancellation and timeouts
            // are not HttpRequestException and are not retried.
            await Task.Delay(TimeSpan.FromMilliseconds(250 * (depth + 1)), cancellationToken);
            return await SendAsync(method, apiName, body, depth + 1, cancellationToken);
        }
        catch (HttpRequestException e)
        {
            logger.LogError(Events.FailedApiCall, e, "{Method} {ApiName} failed", method, apiName);
            throw;
        }
        finally
        {
            Interlocked.Decrement(ref _requestsInProgress);
        }
    }

    /// <summary>The simple members of <paramref name="data"/> as the query string of a GET.</summary>
    private static string WithQuery<V>(string apiName, V data)
    {
        // Null, object and array values are dropped; strings are escaped as text, numbers and
        // booleans as raw JSON, so { Id = 5, Name = "a b" } gives id=5 and name=a%20b.
        var values = JsonSerializer.SerializeToElement(data, JsonOptions).EnumerateObject()
            .Where(x => x.Value.ValueKind is not (JsonValueKind.Null or JsonValueKind.Object or JsonValueKind.Array))
            .Select(x => $"{x.Name}={Uri.EscapeDataString(x.Value.ValueKind == JsonValueKind.String ? x.Value.GetString()! : x.Value.GetRawText())}");
        // An existing query is extended with '&', so "api/x?y=1" becomes
        // "api/x?y=1&id=5&name=a%20b".
        return $"{apiName}{(apiName.Contains('?') ? '&' : '?')}{string.Join("&", values)}";
    }
}
