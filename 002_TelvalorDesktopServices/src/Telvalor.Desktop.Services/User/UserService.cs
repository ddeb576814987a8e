/*
 * Fetches user names from the server's users endpoint, refusing the call unless the
 * WritePermission role is currently authorized.
 */
using Flurl;
using Telvalor.Core.Api.Contracts.User;
using Telvalor.Desktop.Services.Http;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

namespace Telvalor.Desktop.Services.User;

public class UserService : IUserService
{
    private readonly IHttpService _httpService;
    private readonly IUserRoles _userRoles;

    public UserService(IHttpService httpService, IUserRoles userRoles)
    {
        _httpService = httpService;
        _userRoles = userRoles;
    }

    public async Task<IReadOnlyList<string>> GetUserNames()
    {
        // The role is checked before any request, so an unauthorized caller gets
        // UnauthorizedAccessException without any network traffic.
        if (_userRoles.WritePermission.Authorized is false)
            throw new UnauthorizedAccessException();

        var url = _httpService.Url.AppendPathSegment("users");
        var result = await _httpService.GetAsync<GetUsersListResponse>(url);
        return result.Users.Select(x => x.UserName).ToArray();
    }
}
