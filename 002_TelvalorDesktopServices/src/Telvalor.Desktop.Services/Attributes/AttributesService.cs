/*
 * Wraps the server's attributes endpoint to list, create, update and delete attribute definitions.
 * Before any request, each method checks a role from IUserRoles: ReadBooks for reading and
 * WriteBooks for changes. A missing role throws UnauthorizedAccessException outside the try, so
 * the denial reaches the caller instead of being logged. Every call goes to the same attributes
 * path on the IHttpService base URL, and the HTTP verb selects the operation. Request failures are
 * logged and turned into a fallback value (an empty list, false or null) rather than an exception.
 */
namespace Telvalor.Desktop.Services.Attributes;

using Core.Api.Contracts.Attributes;
using Core.Api.Contracts.Attributes.Delete;
using Core.Api.Contracts.Attributes.Get;
using Core.Api.Contracts.Attributes.Post;
using Core.Api.Contracts.Attributes.Put;
using Exceptions;
using Flurl;
using Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using User;

public class AttributesService : IAttributesService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<AttributesService> _logger;

    public AttributesService(IHttpService service, IUserRoles userRoles, ILogger<AttributesService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<IReadOnlyList<AttributeDto>> GetAttributes()
    {
        if (!_userRoles.ReadBooks.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            var url = _service.Url.AppendPathSegment("attributes");
            var response = await _service.GetAsync<GetAttributesResponse>(url);
            return response.Attributes;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get attributes");
            // A failure also yields an empty list, so callers cannot tell an error from a server
            // with no attributes without the log.
            return Array.Empty<AttributeDto>();
        }
    }

    public async Task<bool> DeleteAttribute(string attributeName)
    {
        if (!_userRoles.WriteBooks.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            var url = _service.Url.AppendPathSegment("attributes");
            // The name travels in the request body, because the URL carries no key for the
            // attribute.
            var request = new DeleteAttributeRequest(attributeName);
            await _service.DeleteAsync(url, request);
            // True only means that DeleteAsync did not throw.
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to delete attribute");
            return false;
        }
    }

    public async Task<bool> UpdateAttribute(AttributeDto attribute)
    {
        if (!_userRoles.WriteBooks.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            var url = _service.Url.AppendPathSegment("attributes");
            // Only name, display name, type and handbook name are sent, and the URL has no key, so
            // this body is all the server receives.
            var request = new UpdateAttributeRequest(attribute.Name, attribute.DisplayName, attribute.AttributeType, attribute.HandbookName);
            await _service.PutAsync(url, request);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to update attribute");
            return false;
        }
    }

    public async Task<AttributeDto> CreateAttribute(AttributeDto attribute)
    {
        if (!_userRoles.WriteBooks.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            var url = _service.Url.AppendPathSegment("attributes");
            var request = new CreateAttributeRequest(attribute.Name, attribute.DisplayName, attribute.AttributeType, attribute.HandbookName);
            // The server's response supplies the returned attribute, so any values the server
            // fills in come back to the caller.
            var response = await _service.PostAsync<CreateAttributeRequest, CreateAttributeResponse>(url, request);
            return response.Attribute;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to create attribute");
            // On failure this returns null, so callers must check the result before using it.
            return null!;
        }
    }
}
