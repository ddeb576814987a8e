// Part of the PIMS server stand-in: the endpoints of the connector services.
namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapConnectorEndpoints(this WebApplication app)
    {
    }
}
