/*
 * Funnels every public call into SendAsync, which attaches a bearer token fetched for the current
 * server Url, applies the configured timeout and throws on a non-success status. Calls with a body
 * build it with Serialization.GetContent, and calls with a result read it with Deserialize before
 * the response is disposed.
 */
using Flurl;
using Telvalor.Desktop.Services.Auth;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Settings;
using System.Net.Http.Headers;

namespace Telvalor.Desktop.Services.Http;

public class HttpService : IHttpService
{
    private readonly HttpClient _httpClient;
    private readonly ISetting<MainSettings> _settings;
    private readonly IAuthorizationService _authorizationService;

    public HttpService(HttpClient httpClient, ISetting<MainSettings> settings, IAuthorizationService authorizationService)
    {
        _httpClient = httpClient;
        _settings = settings;
        _authorizationService = authorizationService;
    }

    /// <summary>
    /// Built fresh from the latest ServerUrl on each read, so a settings change reaches the next
    /// token lookup.
    /// </summary>
    public Url Url => new(_settings.LastValue.ServerUrl);

    public async Task<T> GetAsync<T>(string url, CancellationToken cancellationToken = default)
    {
        // Only GetAsync forwards a caller token; the other calls are bounded by the timeout alone.
        using var response = await SendAsync(HttpMethod.Get, url, null, cancellationToken);
        return await response.Content.Deserialize<T>();
    }

    public async Task<TResponse> PostAsync<TRequest, TResponse>(string url, TRequest request)
    {
        using var response = await SendAsync(HttpMethod.Post, url, Serialization.GetContent(request));
        return await response.Content.Deserialize<TResponse>();
    }

    public async Task PostWithoutResponseAsync<TRequest>(string url, TRequest request)
    {
        // The response is disposed unread; a failure status still throws inside SendAsync.
        using var response = await SendAsync(HttpMethod.Post, url, Serialization.GetContent(request));
    }

    public async Task PutAsync<TRequest>(string url, TRequest request)
    {
        using var response = await SendAsync(HttpMethod.Put, url, Serialization.GetContent(request));
    }

    public async Task<TResponse> PutAsync<TRequest, TResponse>(string url, TRequest request)
    {
        using var response = await SendAsync(HttpMethod.Put, url, Serialization.GetContent(request));
        return await response.Content.Deserialize<TResponse>();
    }

    public async Task DeleteAsync<TRequest>(string url, TRequest request)
    {
        using var response = await SendAsync(HttpMethod.Delete, url, Serialization.GetContent(request));
    }

    /// <summary>
    /// The caller owns and must dispose a returned response; a failing one is disposed here as the
    /// EnsureSuccessStatusCode exception leaves.
    /// </summary>
    private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, HttpContent? content, CancellationToken cancellationToken = default)
    {
        var request = new HttpRequestMessage(method, url) { Content = content };
        var token = await _authorizationService.GetAccessToken(Url);
        // A null, empty or whitespace token sends the request without an Authorization header.
        if (!string.IsNullOrWhiteSpace(token))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // Ends on caller cancellation or the timeout, whichever comes first: RequestTimeoutSeconds
        // of 30 cancels after 30 seconds, and 0 cancels at once.
        cts.CancelAfter(TimeSpan.FromSeconds(_settings.LastValue.RequestTimeoutSeconds));
        var response = await _httpClient.SendAsync(request, cts.Token);
        if (!response.IsSuccessStatusCode)
            using (response) response.EnsureSuccessStatusCode();
        return response;
    }
}
