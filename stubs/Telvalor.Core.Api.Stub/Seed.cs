// Part of the PIMS server stand-in: what no call of the services creates (users; what devices and the running server
// report), read from the seed file. Each area adds its part of the seed as a partial of this class.
namespace Telvalor.Core.Api.Stub;

public record SeedUser(string UserName, string Password, string GivenName, string FamilyName, string Email, string[] Roles);

public partial class Seed
{
    public List<SeedUser> Users { get; set; } = [];
}
