/*
 * Fetches techno details from the HTTP API after checking the user's read-tree permission, either
 * for one name by GET or for several names at once by POST.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Flurl;
using Telvalor.Core.Api.Contracts.Techno;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using GetTechnoDetailsResponse = Telvalor.Core.Api.Contracts.Techno.GetTechnoDetailsResponse;

namespace Telvalor.Desktop.Services.Techno;

public class TechnoService : ITechnoService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;

    public TechnoService(
        IHttpService service, 
        IUserRoles userRoles)
    {
        _service = service;
        _userRoles = userRoles;
    }

    public async Task<GetTechnoDetailsResponse> GetDetails(string name)
    {
        // The role check runs before any URL is built, so an unauthorized user gets
        // UnauthorizedAccessException and no request is sent.
        if (!_userRoles.ReadTree.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        var url = _service.Url.AppendPathSegments("techno", "details", name);

        return await _service.GetAsync<GetTechnoDetailsResponse>(url);
    }

    public async Task<GetTechnoDisplayNameAndTypeResponse> GetDetails(IReadOnlyCollection<string> names)
    {
        if (!_userRoles.ReadTree.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        var url = _service.Url.AppendPathSegments("techno", "details");

        // The names are copied into an array for the request body, so an empty collection posts an
        // empty array.
        var request = new GetTechnoDisplayNameAndTypeRequest(names.ToArray());

        return await _service.PostAsync<GetTechnoDisplayNameAndTypeRequest, GetTechnoDisplayNameAndTypeResponse>(url, request);
    }
}
