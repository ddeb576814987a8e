// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it):
// the sign-in server's address and the user list.

namespace Telvalor.Core.Api.Contracts.Auth.IdentityProvider
{
    public record GetIdentityResponse(string Authority);
}

namespace Telvalor.Core.Api.Contracts.User
{
    public record UserDto(string UserName);

    public record GetUsersListResponse(IReadOnlyCollection<UserDto> Users);
}
