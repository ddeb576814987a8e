/*
 * Fetches, creates, updates and deletes scope definitions on the server, and adds or removes
 * single members, all under the scope endpoint. Each method checks the current user's read or
 * write scope role first and throws UnauthorizedAccessException before any request is made. Get
 * and create responses are mapped into ScopeDefinition, with embedded variables given display
 * names from the embedded-variable service and timestamps moved from UTC to local time. Get and
 * create log failures and return null, update and delete log and rethrow, and the member calls let
 * errors propagate unlogged.
 */
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.Handler;
using Telvalor.Core.Api.Contracts.Scope.Get;
using Telvalor.Core.Api.Contracts.Scope.Members;
using Telvalor.Core.Api.Contracts.Scope.Post;
using Telvalor.Core.Api.Contracts.Scope.Put;
using Telvalor.Core.Api.Contracts.TechnoScheme;
using Telvalor.Core.Api.Contracts.Variable;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Scope;

public class ScopeService : IScopeService
{
  /// <summary>
  /// Base path segment shared by every request in this class.
  /// </summary>
  private const string Endpoint = "scope";

  private readonly IHttpService _service;
  private readonly IUserRoles _userRoles;
  private readonly ILogger<ScopeService> _logger;
  private readonly IEmbeddedVariableDisplayNameService _embeddedVariableDisplayNameService;

  public ScopeService(
    IHttpService service,
    IUserRoles userRoles,
    ILogger<ScopeService> logger,
    IEmbeddedVariableDisplayNameService embeddedVariableDisplayNameService)
  {
    _service = service;
    _userRoles = userRoles;
    _logger = logger;
    _embeddedVariableDisplayNameService = embeddedVariableDisplayNameService;
  }

  public async Task RemoveMember(string scopeName, string memberName)
  {
    if (!_userRoles.WriteScope.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    // The contract takes a list of members, so the single name is wrapped in a one-element array
    // and posted to {base}/scope/remove-member.
    var req = new RemoveScopeMembersRequest(scopeName, new[]{memberName});
    Flurl.Url url = _service.Url
      .AppendPathSegments(Endpoint, "remove-member");
    await _service.PostWithoutResponseAsync(url, req);
  }

  public async Task AddMember(string scopeName, string memberName)
  {
    if (!_userRoles.WriteScope.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    // Same shape as RemoveMember, posted to {base}/scope/add-member instead.
    var req = new AddScopeMembersRequest(scopeName, new[]{memberName});
    Flurl.Url url = _service.Url
      .AppendPathSegments(Endpoint, "add-member");
    await _service.PostWithoutResponseAsync(url, req);
  }

  public async Task<ScopeDefinition> GetAsync(string name, CancellationToken cancellationToken)
  {
    if (!_userRoles.ReadScope.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    try
    {
      // The scope name is the final path segment, giving {base}/scope/{name}.
      Flurl.Url url = _service.Url.AppendPathSegments(Endpoint, name);
      
      // Display names for scope-level embedded variables are fetched locally and passed to the
      // embedded-variable conversion below.
      Dictionary<string, string> embeddedVars = _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables.Scope);
      
      GetScopeResponse data = await _service.GetAsync<GetScopeResponse>(url, cancellationToken);

      // Server times are UTC, and ToLocalTime shifts them: 10:00 UTC on a machine at UTC+3 is
      // stored as 13:00.
      return new ScopeDefinition(
        data.Name,
        data.DisplayName,
        data.Description,
        data.TemplateName,
        data.Attributes.ToDefinitionArray(),
        data.TemplatedAttributes.ToDefinitionArray(),
        data.Variables.ToDefinitionArray(data.Name),
        data.TemplatedVariables.ToDefinitionArray(data.Name),
        data.EmbeddedVariables.ToEmbeddedDefinitionArray(data.Name, embeddedVars),
        data.Handlers.ToDefinitionArray(),
        data.TemplatedHandlers.ToDefinitionArray(),
        data.CreatedBy,
        data.UpdatedBy,
        data.CreatedAtUtc.ToLocalTime(),
        data.UpdatedAtUtc.ToLocalTime());
    }
    catch (Exception e)
    {
      _logger.LogError(e, "Unable to get scope");
      // On any failure, including cancellation, the caller receives null despite the non-nullable
      // return type.
      return null!;
    }
  }

  public async Task<ScopeDefinition> CreateAsync(ScopeDefinition definition)
  {
    if (!_userRoles.WriteScope.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    try
    {
      // ToDictionary throws when two attributes share a name; the catch below handles that, so it
      // also ends in null. Only regular variables and handlers are sent, while templated and
      // embedded ones come back in the response.
      var request = new CreateScopeRequest(
        definition.Name,
        definition.DisplayName,
        definition.Description,
        definition.TemplateName,
        definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
        definition.TemplatedAttributes.ToDictionary(x => x.Name, x => x.Value),
        definition.Variables.ToDtoArray(), 
        definition.Handlers.ToDtoArray());

      Flurl.Url url = _service.Url.AppendPathSegment(Endpoint, fullyEncode: false);
      CreateScopeResponse response = await _service.PostAsync<CreateScopeRequest, CreateScopeResponse>(url, request);

      Dictionary<string, string> embeddedVars = _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables.Scope);
      
      return new ScopeDefinition(
        response.Name,
        response.DisplayName,
        response.Description,
        response.TemplateName,
        response.Attributes.ToDefinitionArray(),
        response.TemplatedAttributes.ToDefinitionArray(),
        response.Variables.ToDefinitionArray(response.Name),
        response.TemplatedVariables.ToDefinitionArray(response.Name),
        response.EmbeddedVariables.ToEmbeddedDefinitionArray(response.Name, embeddedVars),
        response.Handlers.ToDefinitionArray(),
        response.TemplatedHandlers.ToDefinitionArray(),
        response.CreatedBy,
        response.UpdatedBy,
        response.CreatedAtUtc.ToLocalTime(),
        response.UpdatedAtUtc.ToLocalTime());
    }
    catch (Exception e)
    {
      _logger.LogError(e, "Unable to create scope");
      return null!;
    }
  }

  public async Task<UpdateResult> UpdateAsync(ScopeDefinition definition)
  {
    if (!_userRoles.WriteScope.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    try
    {
      // Unlike CreateScopeRequest, no template name is sent. Attributes are keyed by name as in
      // CreateAsync, so duplicate names throw here too.
      var request = new UpdateScopeRequest(
        definition.Name,
        definition.DisplayName,
        definition.Description,
        definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
        definition.TemplatedAttributes.ToDictionary(x => x.Name, x => x.Value),
        definition.Variables.ToDtoArray(),
        definition.Handlers.ToDtoArray());
      
      Flurl.Url url = _service.Url.AppendPathSegment(Endpoint, fullyEncode: false);
      TechnoObjectUpdateResponse response = await _service.PutAsync<UpdateScopeRequest, TechnoObjectUpdateResponse>(url, request);

      // Only who updated the scope and when come back, with the time converted to local.
      return new UpdateResult(response.UpdatedBy, response.UpdatedAtUtc.ToLocalTime());
    }
    catch (Exception e)
    {
      _logger.LogError(e, "Unable to update scope");
      // The error is logged and rethrown, so update failures reach the caller, unlike in GetAsync
      // and CreateAsync.
      throw;
    }
  }

  public async Task DeleteAsync(string name)
  {
    if (!_userRoles.WriteScope.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    try
    {
      // The name travels in an anonymous-object body given to DeleteAsync, not in the path as in
      // GetAsync.
      var req = new { name };
      Flurl.Url url = _service.Url.AppendPathSegment(Endpoint, fullyEncode: false);
      await _service.DeleteAsync(url, req);
    }
    catch (Exception e)
    {
      _logger.LogError(e, "Unable to delete scope");
      throw;
    }
  }
}
