// Part of the PIMS server stand-in: the endpoints of the metric services.
namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapMetricEndpoints(this WebApplication app)
    {
    }
}
