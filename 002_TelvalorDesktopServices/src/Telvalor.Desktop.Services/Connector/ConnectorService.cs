/*
 * Talks to the backend's connector endpoints through the injected HTTP service, turning response
 * DTOs into desktop types such as ConnectorDefinition and TagInfo and turning definitions back
 * into request DTOs. Each call builds its URL from the service base URL plus path segments, mostly
 * under the connector segment. Error handling differs by operation: reads log and return an empty
 * array or null, BrowseTags only logs, UpdateAsync and DeleteAsync log and rethrow, and UploadTags
 * lets exceptions pass unlogged. Reading one connector and uploading tags first check the user's
 * connector roles.
 */
#pragma warning disable S3459
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.Connector.Get;
using Telvalor.Core.Api.Contracts.Connector.Post;
using Telvalor.Core.Api.Contracts.Connector.Put;
using Telvalor.Core.Api.Contracts.DynamicSettings.Module;
using Telvalor.Core.Api.Contracts.Handler;
using Telvalor.Core.Api.Contracts.Variable;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Services.Variable;
using System.Security.Claims;

using HandlerDefinition = Telvalor.Desktop.Services.Handler.HandlerDefinition;

namespace Telvalor.Desktop.Services.Connector;

public class ConnectorService : IConnectorService
{
    /// <summary>
    /// Shared first path segment for single-connector calls; the connector status list uses the
    /// plural connectors segment instead.
    /// </summary>
    private const string Endpoint = "connector";

    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<ConnectorService> _logger;
    private readonly IEmbeddedVariableDisplayNameService _embeddedVariableDisplayNameService;

    public ConnectorService(
        IHttpService service,
        IUserRoles userRoles,
        ILogger<ConnectorService> logger,
        IEmbeddedVariableDisplayNameService embeddedVariableDisplayNameService)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
        _embeddedVariableDisplayNameService = embeddedVariableDisplayNameService;
    }

    /// <summary>
    /// Requests connector/{name}/tags and turns each entry into a TagInfo, which localizes its type
    /// when built; any failure, including a missing tag list, is logged and gives an empty array,
    /// so an empty result can mean either an error or a connector with no tags.
    /// </summary>
    public async Task<TagInfo[]> GetAvailableTags(string connectorName, CancellationToken cancellationToken)
    {
        try
        {
            var url = _service.Url.AppendPathSegments(Endpoint, connectorName, "tags");

            var response = await _service.GetAsync<GetConnectorTagsResponse>(url, cancellationToken);

            return response.AvailableTags
                .Select(t => new TagInfo(t.TagId, t.DisplayName, t.TagType, t.Origin))
                .ToArray();

        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get available tags");
            return Array.Empty<TagInfo>();
        }
    }

    /// <summary>
    /// Starts tag browsing with a PUT to connector/{name}/browse that carries the name in both the
    /// URL and the body; errors are only logged, so the returned task completes normally even when
    /// the request failed.
    /// </summary>
    public async Task BrowseTags(string connectorName)
    {
        try
        {
            var url = _service.Url.AppendPathSegments(Endpoint, connectorName, "browse");

            var request = new BrowseConnectorTagsRequest(connectorName);

            await _service.PutAsync(url, request);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to browse tags");
        }
    }

    /// <summary>
    /// Returns null instead of throwing when the request fails, so callers must check for null
    /// before reading the status.
    /// </summary>
    public async Task<GetBrowsingStatusResponse> GetBrowsingStatus(string connectorName)
    {
        try
        {
            var url = _service.Url.AppendPathSegments(Endpoint, connectorName, "browsing-status");

            return await _service.GetAsync<GetBrowsingStatusResponse>(url);

        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to browse tags");
            return null;
        }
    }

    /// <summary>
    /// Same null-on-failure pattern as GetBrowsingStatus, using the status segment; neither of
    /// these methods takes a cancellation token.
    /// </summary>
    public async Task<GetConnectorStatusResponse> GetConnectorStatus(string connectorName)
    {
        try
        {
            var url = _service.Url.AppendPathSegments(Endpoint, connectorName, "status");

            return await _service.GetAsync<GetConnectorStatusResponse>(url);

        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable get connector status");
            return null;
        }
    }

    /// <summary>
    /// The role check runs before any request, and because the method is async the
    /// UnauthorizedAccessException reaches the caller through the returned task; with no try block,
    /// HTTP failures also reach the caller unlogged.
    /// </summary>
    public async Task UploadTags(string connectorName, IReadOnlyList<TagInfo> tags)
    {
        if (!_userRoles.WriteConnector.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        var url = _service.Url.AppendPathSegments(Endpoint, connectorName, "upload-tags");

        // Origin is dropped here: the upload DTO carries only the id, the display name and the
        // raw, unlocalized type.
        var tagsDto = tags
            .Select(x => new UploadTagInfoDto(x.TagId, x.DisplayName, x.TagType))
            .ToArray();

        var request = new UploadConnectorTagsRequest(connectorName, tagsDto);

        await _service.PostWithoutResponseAsync(url, request);
    }

    public async Task<ConnectorStatusInfo[]> GetConnectorsStatus(CancellationToken cancellationToken)
    {
        try
        {
            var url = _service.Url.AppendPathSegments("connectors");

            var response = await _service.GetAsync<GetConnectorsStatusResponse>(url, cancellationToken);
            // Items is returned as received, so a response without items gives null, while a
            // failed request gives an empty array.
            return response.Items;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get connectors");
            return Array.Empty<ConnectorStatusInfo>();
        }
    }

    public async Task<ConnectorDefinition> GetAsync(string name, CancellationToken cancellationToken)
    {
        // The role check sits outside the try, so an unauthorized read faults the task instead of
        // being logged and turned into null like other failures.
        if (!_userRoles.ReadConnector.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            var url = _service.Url.AppendPathSegments(Endpoint, name);

            var connectorDto = await _service.GetAsync<GetConnectorResponse>(url, cancellationToken);

            // Embedded-variable display names for the connector object kind are fetched on each
            // call and handed, with the connector name, to the embedded-variable mapper.
            var embeddedVariables = _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(
                ObjectWithEmbeddedVariables.Connector);

            // Timestamps arrive as UTC and are converted with ToLocalTime, so the returned
            // definition holds local times.
            return new ConnectorDefinition(
                connectorDto.Name,
                connectorDto.DisplayName,
                connectorDto.Description,
                connectorDto.HasReserve,
                connectorDto.ConnectorConfigurationDto.Map(),
                connectorDto.UseConnectorTimestamp,
                connectorDto.Attributes.ToDefinitionArray(),
                connectorDto.Variables.ToDefinitionArray(connectorDto.Name),
                connectorDto.EmbeddedVariables.ToEmbeddedDefinitionArray(connectorDto.Name, embeddedVariables),
                connectorDto.TaggedVariables.ToDefinitionArray(connectorDto.Name),
                connectorDto.Handlers.ToDefinitionArray(),
                connectorDto.CreatedBy,
                connectorDto.UpdatedBy,
                connectorDto.CreatedAtUtc.ToLocalTime(),
                connectorDto.UpdatedAtUtc.ToLocalTime());

        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get connector");
            return null;
        }
    }

    public async Task<ConnectorDefinition> CreateAsync(ConnectorDefinition definition)
    {
        try
        {
            // The create request carries no tagged variables, embedded variables or reserve flag;
            // attributes become a name-to-value dictionary, so two attributes with the same name
            // make ToDictionary throw, which is logged and turns into a null result.
            var request = new CreateConnectorRequest(
                definition.Name,
                definition.DisplayName,
                definition.Description,
                definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                definition.Variables.ToDtoArray(),
                definition.Handlers.ToDtoArray(),
                definition.ConnectorConfiguration.Map(),
                definition.UseConnectorTimestamp);

            var url = _service.Url.AppendPathSegment(Endpoint);

            var connectorDto = await _service.PostAsync<CreateConnectorRequest, CreateConnectorResponse>(url, request);

            var embeddedVariables = _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(
                ObjectWithEmbeddedVariables.Connector);

            // The created definition gets HasReserve false and an empty tagged-variable array
            // because the create response is not read for these.
            return new ConnectorDefinition(
                connectorDto.Name,
                connectorDto.DisplayName,
                connectorDto.Description,
                false,
                connectorDto.ConnectorConfigurationDto.Map(),
                connectorDto.UseConnectorTimestamp,
                connectorDto.Attributes.ToDefinitionArray(),
                connectorDto.Variables.ToDefinitionArray(connectorDto.Name),
                connectorDto.EmbeddedVariables.ToEmbeddedDefinitionArray(connectorDto.Name, embeddedVariables),
                Array.Empty<TaggedVariableDefinition>(),
                connectorDto.Handlers.ToDefinitionArray(),
                connectorDto.CreatedBy,
                connectorDto.UpdatedBy,
                connectorDto.CreatedAtUtc.ToLocalTime(),
                connectorDto.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to create connector");
            return null;
        }
    }
    
    public async Task<UpdateResult> UpdateAsync(ConnectorDefinition definition)
    {
        try
        {
            // Unlike create, the update request also sends tagged variables; duplicate attribute
            // names still make ToDictionary throw, but here the exception is rethrown.
            var request = new UpdateConnectorRequest(
                definition.Name,
                definition.DisplayName,
                definition.Description,
                definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                definition.Variables.ToDtoArray(),
                definition.TaggedVariables.ToDtoArray(),
                definition.Handlers.ToDtoArray(),
                definition.ConnectorConfiguration.Map(),
                definition.UseConnectorTimestamp);
            
            var url = _service.Url.AppendPathSegment(Endpoint);

            var response = await _service.PutAsync<UpdateConnectorRequest, TechnoObjectUpdateResponse>(url, request);

            // Only the editor and the local update time come back, so the caller must merge them
            // into its own definition.
            return new UpdateResult(response.UpdatedBy, response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to update connector");
            // A bare throw keeps the original stack trace after logging.
            throw;
        }
    }

    public async Task DeleteAsync(string name)
    {
        try
        {
            // The name travels in an anonymous-object body, not in the URL, which stays at the
            // plain connector segment.
            var requestDto = new { Name = name };

            var url = _service.Url.AppendPathSegment(Endpoint);

            await _service.DeleteAsync(url, requestDto);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to delete connector");
            throw;
        }
    }
}
