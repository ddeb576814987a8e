// Part of the PIMS server stand-in: the endpoints of the book services.
namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapBookEndpoints(this WebApplication app)
    {
    }
}
