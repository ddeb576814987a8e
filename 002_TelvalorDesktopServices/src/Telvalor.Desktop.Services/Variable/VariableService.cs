/*
 * Reads variable values by posting the requested descriptions to get-variables, gated by the
 * ReadData role.
 */
using Flurl;
using Telvalor.Core.Api.Contracts.Variable;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Telvalor.Desktop.Services.Variable;

public class VariableService : IVariableService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<VariableService> _logger;

    public VariableService(IHttpService service, IUserRoles userRoles, ILogger<VariableService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<GetVariablesResponse?> GetVariables(VariableDescription[] items)
    {
        // The role check sits outside the try, so a missing ReadData role throws while request
        // failures do not.
        if (_userRoles.ReadData.Authorized is false)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegment("get-variables");
            var request = new GetVariablesRequest(items);
            return await _service.PostAsync<GetVariablesRequest, GetVariablesResponse>(url, request);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get variables");
            // Any request failure is logged and returns null, so callers must handle a null
            // response.
            return null!;
        }
    }
}
