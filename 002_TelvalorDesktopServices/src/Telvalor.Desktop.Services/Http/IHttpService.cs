/*
 * Declares typed HTTP GET, POST, PUT and DELETE calls alongside a base Flurl Url. Only GetAsync
 * takes a cancellation token, and DeleteAsync sends a request body.
 */
using Flurl;

namespace Telvalor.Desktop.Services.Http;

public interface IHttpService
{
    Url Url { get; }

    Task<T> GetAsync<T>(string url, CancellationToken cancellationToken = default);

    Task<TResponse> PostAsync<TRequest, TResponse>(string url, TRequest request);

    Task PostWithoutResponseAsync<TRequest>(string url, TRequest request);

    Task PutAsync<TRequest>(string url, TRequest request);

    Task<TResponse> PutAsync<TRequest, TResponse>(string url, TRequest request);

    Task DeleteAsync<TRequest>(string url, TRequest request);
}
