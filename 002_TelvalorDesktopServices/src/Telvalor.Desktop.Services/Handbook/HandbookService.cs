/*
 * Client-side access to the server's handbook endpoints. Each method first checks a role flag from
 * IUserRoles: ReadBooks for the two reads, WriteBooks for create, update and delete. It then
 * builds a URL under the "handbook" segment of the shared HTTP service's base Url, sends the
 * request and maps the response. A missing role throws UnauthorizedAccessException before any
 * request is made. Any other failure, cancellation included, is logged and turned into an empty
 * list, null or false, so callers cannot tell a failure from an empty result.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Handbook;
using Telvalor.Core.Api.Contracts.Handbook.Delete;
using Telvalor.Core.Api.Contracts.Handbook.Get;
using Telvalor.Core.Api.Contracts.Handbook.Post;
using Telvalor.Core.Api.Contracts.Handbook.Put;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Handbook;

public class HandbookService : IHandbookService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<HandbookService> _logger;

    public HandbookService(
        IHttpService service,
        IUserRoles userRoles,
        ILogger<HandbookService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }
    
    public async Task<IReadOnlyList<HandbookNodeDto>> GetHandbooks(string filter, 
        CancellationToken cancellationToken)
    {
        // The check sits outside the try, so UnauthorizedAccessException reaches the caller
        // instead of being logged and swallowed like the request errors below.
        if (!_userRoles.ReadBooks.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // The filter goes in the query string as the "filter" parameter; the path stays the
            // plain handbook segment.
            var url = _service.Url
                .AppendPathSegment("handbook")
                .SetQueryParam("filter", filter);
            var response = await _service.GetAsync<GetHandbooksResponse>(url, cancellationToken);
            return response.Handbooks;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get handbooks");
            return Array.Empty<HandbookNodeDto>();
        }
    }
    public async Task<HandbookNodeDto?> GetHandbook(string name, CancellationToken cancellationToken)
    {
        if (!_userRoles.ReadBooks.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // Here the name is its own path segment after "handbook", not a query parameter as in
            // GetHandbooks.
            var url = _service.Url.AppendPathSegment("handbook").AppendPathSegment(name);
            var response = await _service.GetAsync<GetHandbookResponse>(url, cancellationToken);
            return response.Handbook;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get handbook with name {Name}", name);
            return null;
        }
    }

    public async Task<HandbookNodeDto?> CreateHandbook(HandbookNodeDto root)
    {
        if (!_userRoles.WriteBooks.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegment("handbook");
            // Only Name, Value and Children of the given node go into the request, and the caller
            // receives the response's Root rather than the argument.
            var request = new CreateHandbookRequest(root.Name, root.Value, root.Children);
            var response = await _service.PostAsync<CreateHandbookRequest, CreateHandbookResponse>(url, request);
            return response.Root;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to create handbook");
            return null;
        }
    }

    public async Task<bool> UpdateHandbook(HandbookNodeDto root)
    {
        if (!_userRoles.WriteBooks.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegment("handbook");
            // Update and create send the same body shape to the same path; only PUT versus POST
            // tells them apart.
            var request = new UpdateHandbookRequest(root.Name, root.Value, root.Children);
            // No response body is read, so true means only that PutAsync completed without
            // throwing.
            await _service.PutAsync<UpdateHandbookRequest>(url, request);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to update handbook");
            return false;
        }
    }

    public async Task<bool> DeleteHandbook(string name)
    {
        if (!_userRoles.WriteBooks.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegment("handbook");
            // The name travels in the body of the DELETE request, not in the URL.
            var request = new DeleteHandbookRequest(name);
            await _service.DeleteAsync<DeleteHandbookRequest>(url, request);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to delete handbook");
            return false;
        }
    }
}
