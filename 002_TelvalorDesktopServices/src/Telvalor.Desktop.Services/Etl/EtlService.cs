/*
 * Client for the server's etl endpoint. It reads status and definitions; starts, stops and pauses
 * ETLs; and creates, updates and deletes them through the shared HTTP service. Status, read and
 * control calls check the user's read or write ETL role and throw UnauthorizedAccessException
 * before any request is sent, while create, update and delete do no role check here. Failures are
 * logged. Update and delete then rethrow, while the other methods return an empty list, null or
 * nothing. Responses become EtlDefinition records, with embedded variables labelled through the
 * display-name service and UTC audit times converted to local time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.Etl.Get;
using Telvalor.Core.Api.Contracts.Etl.Post;
using Telvalor.Core.Api.Contracts.Etl.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Etl;

public class EtlService : IEtlService
{
    /// <summary>
    /// First path segment of every URL built here, appended to the HTTP service's base Url.
    /// </summary>
    private const string Endpoint = "etl";

    /**
     * Http service
     */
    private readonly IHttpService _service;

    /**
     * Provides information about current user roles 
     */
    private readonly IUserRoles _userRoles;

    /**
     * Etl service logger
     */
    private readonly ILogger<EtlService> _logger;

    /**
     * Service which retrieve embedded variables corresponding to specified object
     */
    private readonly IEmbeddedVariableDisplayNameService _embeddedVariableDisplayNameService;

    /**
     * Instantiates object of type <see cref="EtlService"/>
     * <param name="service"/> Http service
     * <param name="userRoles"/> Provides information about current user roles 
     * <param name="logger"/> Etl service logger 
     * <param name="embeddedVariableDisplayNameService"/> Service which retrieve embedded variables corresponding to specified object
     */
    public EtlService(
        IHttpService service,
        IUserRoles userRoles,
        ILogger<EtlService> logger,
        IEmbeddedVariableDisplayNameService embeddedVariableDisplayNameService)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
        _embeddedVariableDisplayNameService = embeddedVariableDisplayNameService;
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<EtlStatusInfo>> GetStatus()
    {
        // The role check sits outside the try block, so the UnauthorizedAccessException reaches
        // the caller instead of being logged and turned into an empty list.
        if (_userRoles.ReadEtl.Authorized == false)
            throw new UnauthorizedAccessException();
        
        try
        {
            Url url = _service.Url.AppendPathSegments(Endpoint, "status");
            GetEtlStatusResponse response = await _service.GetAsync<GetEtlStatusResponse>(url);
            return response.Items;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get etl status");
            // Any failure yields an empty list, so callers cannot tell an error from there being
            // no ETLs.
            return Array.Empty<EtlStatusInfo>();
        }
    }

    /// <inheritdoc />
    public async Task<EtlStatusInfo?> GetStatus(string etlName)
    {
        // Same check-before-try rule as the list overload.
        if (_userRoles.ReadEtl.Authorized == false)
            throw new UnauthorizedAccessException();
        
        try
        {
            // nameof gives the query key etlName, producing base/etl/status?etlName=value. The
            // same response type as the list call is reused.
            Url url = _service.Url.AppendPathSegments(Endpoint, "status")
                .SetQueryParam(nameof(etlName), etlName);
            GetEtlStatusResponse response = await _service.GetAsync<GetEtlStatusResponse>(url);
            // Only the first item is used. No match and a failed call both give null.
            return response.Items.FirstOrDefault();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get etl status");
            return null;
        }
    }

    /// <inheritdoc />
    public async Task Start(string etlName)
    {
        if (_userRoles.WriteEtl.Authorized == false)
            throw new UnauthorizedAccessException();

        // Start, Stop and Pause share one shape: a POST to etl/start, etl/stop or etl/pause with
        // the name in the body and no response read. Errors are only logged, so the task completes
        // normally even when the command failed.
        try
        {
            Url url = _service.Url.AppendPathSegments(Endpoint, "start");
            StartEtlRequest request = new(
                EtlName: etlName);

            await _service.PostWithoutResponseAsync(url, request);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to start etl");
        }
    }

    /// <inheritdoc />
    public async Task Stop(string etlName)
    {
        if (_userRoles.WriteEtl.Authorized == false)
            throw new UnauthorizedAccessException();

        try
        {
            Url url = _service.Url.AppendPathSegments(Endpoint, "stop");
            StopEtlRequest request = new(
                EtlName: etlName);

            await _service.PostWithoutResponseAsync(url, request);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to stop etl");
        }
    }

    /// <inheritdoc />
    public async Task Pause(string etlName)
    {
        if (_userRoles.WriteEtl.Authorized == false)
            throw new UnauthorizedAccessException();

        try
        {
            Url url = _service.Url.AppendPathSegments(Endpoint, "pause");
            PauseEtlRequest request = new(
                EtlName: etlName);

            await _service.PostWithoutResponseAsync(url, request);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to pause etl");
        }
    }

    /// <inheritdoc />
    public async Task<EtlDefinition?>
        GetAsync(string name, CancellationToken cancellationToken)
    {
        if (_userRoles.ReadEtl.Authorized == false)
            throw new UnauthorizedAccessException();

        try
        {
            // The ETL name becomes a path segment, giving base/etl/name.
            Url url = _service.Url.AppendPathSegments(Endpoint, name);
            // Only this read passes the cancellation token. A cancelled request throws and is
            // caught below, so it returns null like any other failure.
            GetEtlResponse response = await _service.GetAsync<GetEtlResponse>(url, cancellationToken);

            // The Etl table maps raw embedded names such as _LoadedCount to localized labels for
            // the conversion below.
            var displayNames = _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables.Etl);

            // A missing DateFromUtc or DateToUtc becomes DateTime.MinValue through
            // GetValueOrDefault. Variables and embedded variables are converted with the ETL name
            // passed in.
            return new EtlDefinition(Name: response.Name,
                DisplayName: response.DisplayName,
                Description: response.Description,
                BatchTime: response.BatchTime,
                BatchSize: response.BatchSize,
                Backoffs: response.Backoffs,
                EtlType: response.EtlType,
                FromUtc: response.DateFromUtc.GetValueOrDefault(),
                ToUtc: response.DateToUtc.GetValueOrDefault(),
                Config: response.Config,
                Attributes: response.Attributes.ToDefinitionArray(),
                Variables: response.Variables.ToDefinitionArray(response.Name),
                EmbeddedVariables: response.EmbeddedVariables.ToEmbeddedDefinitionArray(response.Name, displayNames),
                Handlers: response.Handlers.ToDefinitionArray(),
                CreatedBy: response.CreatedBy,
                UpdatedBy: response.UpdatedBy,
                CreatedAt: response.CreatedAtUtc.ToLocalTime(),
                UpdatedAt: response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get etl");
            return null;
        }
    }

    /// <inheritdoc />
    public async Task<EtlDefinition?> CreateAsync(
        EtlDefinition definition)
    {
        try
        {
            // Embedded variables are not sent. Attributes are flattened to a name-to-value
            // dictionary, and two attributes with the same name make ToDictionary throw, which the
            // catch below turns into null.
            CreateEtlRequest request = new(
                Name: definition.Name,
                DisplayName: definition.DisplayName,
                Description: definition.Description,
                Attributes: definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                Variables: definition.Variables.ToDtoArray(),
                Handlers: definition.Handlers.ToDtoArray(),
                BatchTime: definition.BatchTime,
                BatchSize: definition.BatchSize,
                Backoffs: definition.Backoffs,
                EtlType: definition.EtlType,
                DateFromUtc: definition.FromUtc,
                DateToUtc: definition.ToUtc,
                Config: definition.Config);
            Url url = _service.Url.AppendPathSegment(Endpoint);
            CreateEtlResponse response = await _service.PostAsync<CreateEtlRequest, CreateEtlResponse>(url, request);
            var displayNames = _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables.Etl);
            // The record is rebuilt from the response rather than the input, so embedded variables
            // and audit fields, which the request did not carry, come from the server's answer.
            return new EtlDefinition(Name: response.Name,
                DisplayName: response.DisplayName,
                Description: response.Description,
                BatchTime: response.BatchTime,
                BatchSize: response.BatchSize,
                Backoffs: response.Backoffs,
                EtlType: response.EtlType,
                FromUtc: response.FromUtc,
                ToUtc: response.ToUtc,
                Config: response.Config,
                Attributes: response.Attributes.ToDefinitionArray(),
                Variables: response.Variables.ToDefinitionArray(response.Name),
                EmbeddedVariables: response.EmbeddedVariables.ToEmbeddedDefinitionArray(response.Name, displayNames),
                Handlers: response.Handlers.ToDefinitionArray(),
                CreatedBy: response.CreatedBy,
                UpdatedBy: response.UpdatedBy,
                CreatedAt: response.CreatedAtUtc.ToLocalTime(),
                UpdatedAt: response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to create etl");
            return null;
        }
    }

    /// <inheritdoc />
    public async Task<UpdateResult>
        UpdateAsync(EtlDefinition definition)
    {
        try
        {
            // Same mapping as CreateAsync, but sent with PUT to base/etl, with the name identified
            // in the body.
            UpdateEtlRequest request = new(
                Name: definition.Name,
                DisplayName: definition.DisplayName,
                Description: definition.Description,
                Attributes: definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                Variables: definition.Variables.ToDtoArray(),
                Handlers: definition.Handlers.ToDtoArray(),
                BatchTime: definition.BatchTime,
                BatchSize: definition.BatchSize,
                Backoffs: definition.Backoffs,
                EtlType: definition.EtlType,
                DateFromUtc: definition.FromUtc,
                DateToUtc: definition.ToUtc,
                Config: definition.Config);
            Url url = _service.Url.AppendPathSegment(Endpoint);
            TechnoObjectUpdateResponse response =
                await _service.PutAsync<UpdateEtlRequest, TechnoObjectUpdateResponse>(url, request);
            // The response carries only who updated and when; the time is converted to local
            // before returning.
            return new UpdateResult(response.UpdatedBy, response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to update etl");
            // Unlike the read and create paths, the failure is rethrown after logging, so the
            // caller sees that the update did not happen.
            throw;
        }
    }

    /// <inheritdoc />
    public async Task DeleteAsync(string name)
    {
        try
        {
            // The name travels in the body of the DELETE to base/etl, not in the path.
            DeleteRequest<string> request = new(Name: name);
            Url url = _service.Url.AppendPathSegment(Endpoint);
            await _service.DeleteAsync(url, request);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to delete etl");
            throw;
        }
    }
}
