/*
 * Fetches the alarms for one named object after checking the user's ReadAlarms role. The request
 * URL is the IHttpService base URL plus the segments alarms, object and objectName. A missing role
 * throws UnauthorizedAccessException from outside the try, so the caller sees the denial. Any
 * failure during the request or while reading the response is logged and turned into a null
 * result, so callers must handle null.
 */
namespace Telvalor.Desktop.Services.Alarm;

using Core.Api.Contracts.Alarms;
using Flurl;
using Http;
using Microsoft.Extensions.Logging;
using User;
using System;
using System.Threading.Tasks;

public class AlarmsService : IAlarmsService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<AlarmsService> _logger;

    public AlarmsService(IHttpService service, IUserRoles userRoles, ILogger<AlarmsService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<GetAlarmsResponse?> GetAlarms(string objectName)
    {
        if (!_userRoles.ReadAlarms.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        try
        {
            var url = _service.Url.AppendPathSegment("alarms").AppendPathSegment("object").AppendPathSegment(objectName);
            return await _service.GetAsync<GetAlarmsResponse>(url);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get alarms");
            return null;
        }
    }
}
