/*
 * Maps basic definitions to and from the server's "basic" REST contracts for read, create, update
 * and delete. Each method first checks the matching read or write role and throws
 * UnauthorizedAccessException outside its try block, so permission failures are neither logged nor
 * swallowed. Server responses are rebuilt into BasicDefinition with UTC timestamps converted to
 * local time and an empty embedded-variable array. Get and Create report failures by logging and
 * returning null, while Update and Delete log and rethrow.
 */
using System.Linq;
using System.Threading.Tasks;
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Basic.Post;
using Telvalor.Core.Api.Contracts.Basic.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Basic;

/// <inheritdoc />
public class BasicService : IBasicService
{
    private const string Endpoint = "basic";
    
    private readonly IHttpService _service;
    private readonly IEmbeddedVariableDisplayNameService _embeddedVariableDisplayNameService;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<BasicService> _logger;

    /// <summary>
    /// Create new instance of <see cref="IBasicService"/>
    /// </summary>
    public BasicService(
        IHttpService service,
        IEmbeddedVariableDisplayNameService embeddedVariableDisplayNameService,
        IUserRoles userRoles,
        ILogger<BasicService> logger)
    {
        _service = service;
        _embeddedVariableDisplayNameService = embeddedVariableDisplayNameService;
        _userRoles = userRoles;
        _logger = logger;
    }

    /// <inheritdoc />
    public async Task<BasicDefinition?> GetAsync(string name, CancellationToken cancellationToken)
    {
        if (!_userRoles.ReadBasic.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        
        try
        {
            // The name becomes a path segment after "basic". For example, "Tank1" gives
            // basic/Tank1 on the service base URL.
            var url = _service.Url.AppendPathSegments(Endpoint, name);
            // The cancellation token reaches only this request. A cancellation surfaces as an
            // exception, which the catch below turns into null.
            var response = await _service.GetAsync<Core.Api.Contracts.Basic.Get.GetBasicResponse>(url, cancellationToken);
            // Variable conversion receives the response's Name, unlike the conversion of
            // attributes and handlers.
            return new BasicDefinition(
                response.Name,
                response.DisplayName,
                response.Description,
                response.TemplateName,
                response.Attributes.ToDefinitionArray(),
                response.TemplatedAttributes.ToDefinitionArray(),
                response.Variables.ToDefinitionArray(response.Name),
                response.TemplatedVariables.ToDefinitionArray(response.Name),
                Array.Empty<VariableDefinition>(),
                response.Handlers.ToDefinitionArray(),
                response.TemplatedHandlers.ToDefinitionArray(),
                response.CreatedBy,
                response.UpdatedBy,
                response.CreatedAtUtc.ToLocalTime(),
                response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            // Any failure, including HTTP errors and cancellation, is logged and reported to the
            // caller as null rather than as an exception.
            _logger.LogError(e, "Unable to get basic");
            return null;
        }
    }

    /// <inheritdoc />
    public async Task<BasicDefinition?> CreateAsync(BasicDefinition definition)
    {
        if (!_userRoles.WriteBasic.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        
        try
        {
            // Attribute arrays become name-to-value dictionaries. A duplicate name makes
            // ToDictionary throw, which is caught below and yields null. Only own variables and
            // handlers are sent, not the templated ones.
            var request = new CreateBasicRequest(
                definition.Name,
                definition.DisplayName,
                definition.Description,
                definition.TemplateName,
                definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                definition.TemplatedAttributes.ToDictionary(x => x.Name, x => x.Value),
                definition.Variables.ToDtoArray(),
                definition.Handlers.ToDtoArray());
            var url = _service.Url.AppendPathSegment(Endpoint);
            var response = await _service.PostAsync<CreateBasicRequest, Core.Api.Contracts.Basic.Post.CreateBasicResponse>(url, request);
            // The created definition is rebuilt from the server response, not from the input.
            // Fields such as CreatedBy and the timestamps are therefore the server's values.
            return new BasicDefinition(
                response.Name,
                response.DisplayName,
                response.Description,
                response.TemplateName,
                response.Attributes.ToDefinitionArray(),
                response.TemplatedAttributes.ToDefinitionArray(),
                response.Variables.ToDefinitionArray(response.Name),
                response.TemplatedVariables.ToDefinitionArray(response.Name),
                Array.Empty<VariableDefinition>(),
                response.Handlers.ToDefinitionArray(),
                response.TemplatedHandlers.ToDefinitionArray(),
                response.CreatedBy,
                response.UpdatedBy,
                response.CreatedAtUtc.ToLocalTime(),
                response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to create basic");
            return null;
        }

    }

    /// <inheritdoc />
    public async Task<UpdateResult> UpdateAsync(BasicDefinition definition)
    {
        if (!_userRoles.WriteBasic.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        
        try
        {
            // The update request carries no TemplateName. Like create, it sends attributes as
            // dictionaries and only own variables and handlers.
            var request = new UpdateBasicRequest(
                definition.Name, 
                definition.DisplayName, 
                definition.Description, 
                definition.Attributes.ToDictionary(x => x.Name, x => x.Value), 
                definition.TemplatedAttributes.ToDictionary(x => x.Name, x => x.Value), 
                definition.Variables.ToDtoArray(), 
                definition.Handlers.ToDtoArray());
            var url = _service.Url.AppendPathSegment(Endpoint);
            var response =
                await _service
                    .PutAsync<UpdateBasicRequest, Core.Api.Contracts.Common.TechnoObjectUpdateResponse>(url, request);
            // Only the updater and the update time come back, converted to local time. The rest of
            // the definition is not returned.
            return new UpdateResult(response.UpdatedBy, response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to update basic");
            // Unlike GetAsync and CreateAsync, errors are rethrown after logging. The bare throw
            // keeps the original stack trace.
            throw;
        }
    }

    /// <inheritdoc />
    public async Task DeleteAsync(string name)
    {
        if (!_userRoles.WriteBasic.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        
        try
        {
            // The name travels in the body of the DELETE request rather than in the URL, so the
            // URL is just "basic".
            var body = new
            {
                Name = name
            };
            var url = _service.Url.AppendPathSegment(Endpoint);
            await _service.DeleteAsync(url, body);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to delete basic");
            // Failures are rethrown after logging, so callers see the original exception.
            throw;
        }
    }
}
