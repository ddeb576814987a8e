// Part of the PIMS server stand-in: the endpoints of the techno services.
namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapTechnoEndpoints(this WebApplication app)
    {
    }
}
