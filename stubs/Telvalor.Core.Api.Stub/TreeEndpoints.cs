// Part of the PIMS server stand-in: the endpoints of the tree services.
namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapTreeEndpoints(this WebApplication app)
    {
    }
}
