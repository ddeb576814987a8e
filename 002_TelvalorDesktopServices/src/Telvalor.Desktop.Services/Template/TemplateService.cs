/*
 * Reads, creates, updates and deletes templates through the HTTP service, translating between
 * TemplateDefinition and the API request and response contracts. Every method first checks the
 * matching read or write permission from IUserRoles and throws UnauthorizedAccessException outside
 * its try block, so that exception is never logged or swallowed. Reads and creates log failures
 * and return null, while updates and deletes log and rethrow. Timestamps arrive as UTC and are
 * converted to local time before reaching callers.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.TemplateAttributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Services.Variable;

using GetTemplateResponse = Telvalor.Core.Api.Contracts.Template.Get.GetTemplateResponse;
using CreateTemplateRequest = Telvalor.Core.Api.Contracts.Template.Post.CreateTemplateRequest;
using CreateTemplateResponse = Telvalor.Core.Api.Contracts.Template.Post.CreateTemplateResponse;
using UpdateTemplateRequest = Telvalor.Core.Api.Contracts.Template.Put.UpdateTemplateRequest;

namespace Telvalor.Desktop.Services.Template;

public class TemplateService : ITemplateService
{
    private const string Endpoint = "template";
    private readonly IHttpService _service;
    private readonly ILogger<TemplateService> _logger;
    private readonly IUserRoles _userRoles;

    public TemplateService(
        IHttpService service,
        ILogger<TemplateService> logger,
        IUserRoles userRoles)
    {
        _service = service;
        _logger = logger;
        _userRoles = userRoles;
    }

    public async Task<TemplateDefinition?> GetAsync(string name, CancellationToken cancellationToken)
    {
        if (!_userRoles.ReadTemplate.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            var url = _service.Url
                .AppendPathSegments(Endpoint, name);

            var result = await _service.GetAsync<GetTemplateResponse>(url, cancellationToken);

            // Attributes read from the server start with a null OldValue and the NoChanges state;
            // UpdateAsync later sends Value as the old value whenever OldValue is still null.
            var attributes = result.Attributes.Select(
                    x => new TemplateAttributeDefinition(
                        x.AttributeName,
                        x.AttributeDisplayName,
                        x.Value,
                        null,
                        x.AttributeType,
                        x.HandbookName,
                        State: TemplateAttributeState.NoChanges))
                .ToArray();

            return new TemplateDefinition(
                result.Name,
                result.DisplayName,
                result.Kind,
                result.Description,
                result.CreatedBy,
                result.UpdatedBy,
                result.CreatedAtUtc.ToLocalTime(),
                result.UpdatedAtUtc.ToLocalTime(),
                attributes, result.Variables.ToDefinitionArray(result.Name), result.Handlers.ToDefinitionArray());
        }
        catch (Exception ex)
        {
            // Any failure, including the OperationCanceledException of a cancelled token, is
            // logged and turned into null, so callers see null for a cancelled call as well as for
            // a failed request or mapping.
            _logger.LogError(ex, "Unable to get template");
            return null;
        }
    }

    public async Task<TemplateDefinition?> CreateAsync(TemplateDefinition definition)
    {
        if (!_userRoles.WriteTemplate.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            // Attributes become a name-to-value dictionary; two attributes with the same Name make
            // ToDictionary throw, which the catch below turns into a null result.
            var request = new CreateTemplateRequest(
                definition.Name,
                definition.DisplayName,
                definition.Kind,
                definition.Description,
                definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                definition.Variables.ToDtoArray(),
                definition.Handlers.ToDtoArray());

            // Creation posts to the bare template path, with the name carried in the request body
            // instead of the URL.
            var url = _service.Url
                .AppendPathSegment(Endpoint);

            var result = await _service.PostAsync<CreateTemplateRequest, CreateTemplateResponse>(url, request);

            // The response is mapped as in GetAsync, so the returned definition carries the
            // server's audit fields rather than echoing the caller's input.
            return new TemplateDefinition(
                result.Name,
                result.DisplayName,
                result.Kind,
                result.Description,
                result.CreatedBy,
                result.UpdatedBy,
                result.CreatedAtUtc.ToLocalTime(),
                result.UpdatedAtUtc.ToLocalTime(),
                result.Attributes.Select(x => new TemplateAttributeDefinition(
                    x.AttributeName,
                    x.AttributeDisplayName,
                    x.Value,
                    null,
                    x.AttributeType,
                    x.HandbookName,
                    State: TemplateAttributeState.NoChanges)).ToArray(), result.Variables.ToDefinitionArray(result.Name), result.Handlers.ToDefinitionArray());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to create template");
            return null;
        }
    }


    /// <summary>
    /// Unlike GetAsync and CreateAsync, failures here reach the caller after logging, and only the
    /// updater and update time come back, not the full definition.
    /// </summary>
    public async Task<UpdateResult> UpdateAsync(TemplateDefinition definition)
    {
        if (!_userRoles.WriteTemplate.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            // Each attribute becomes an AttributeUpdate of name, old value, new value and mapped
            // state; when OldValue is null the current Value is sent as both, e.g. an unedited
            // attribute with value 5 yields old 5 and new 5.
            var request = new UpdateTemplateRequest(
                definition.Name,
                definition.DisplayName,
                definition.Description,
                new AttributesUpdatesCollection(definition.Attributes
                    .Select(x => new AttributeUpdate(
                        x.Name,
                        x.OldValue ?? x.Value,
                        x.Value,
                        x.State.Map()))
                    .ToArray()),
                definition.Variables.ToDtoArray(),
                definition.Handlers.ToDtoArray());

            var url = _service.Url
                .AppendPathSegment(Endpoint);

            var result = await _service.PutAsync<UpdateTemplateRequest, TechnoObjectUpdateResponse>(url, request);

            // The server's UTC update time is converted to local time, matching the timestamps
            // GetAsync and CreateAsync return.
            return new UpdateResult(result.UpdatedBy, result.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to update template");
            throw;
        }
    }

    public async Task DeleteAsync(string name)
    {
        if (!_userRoles.WriteTemplate.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            // The name goes in an anonymous body with a Name property rather than in the path, so
            // the delete request carries a body.
            var request = new { Name = name };

            var url = _service.Url
                .AppendPathSegment(Endpoint);

            await _service.DeleteAsync(url, request);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to delete template");
            // Rethrowing keeps the original exception and stack trace, so callers can react to a
            // failed delete.
            throw;
        }
    }
}
