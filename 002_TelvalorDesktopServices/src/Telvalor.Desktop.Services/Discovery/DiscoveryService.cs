/*
 * Queries the server's discovery endpoints for connectors and asks the server to remove one.
 * DiscoverConnectors collapses the response into one ConnectorInfo per name. On any failure it
 * logs the error and returns an empty array. RemoveConnector requires the WriteConnector role and
 * lets request errors reach the caller.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Discovery.Connectors;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Discovery;

public class DiscoveryService : IDiscoveryService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<DiscoveryService> _logger;

    public DiscoveryService(
        IHttpService service,
        IUserRoles userRoles,
        ILogger<DiscoveryService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<ConnectorInfo[]> DiscoverConnectors(CancellationToken cancellationToken)
    {
        try
        {
            var url = _service.Url.AppendPathSegments("discovery", "connectors");
            ConnectorDiscoveryResponse connectors = await _service.GetAsync<ConnectorDiscoveryResponse>(url, cancellationToken);

            // Entries that share a name are merged. For example, two "A" entries, one primary and
            // one not, give ("A", true, true), and a single non-primary "B" gives ("B", false,
            // true).
            return connectors.AvailableConnectors
                .GroupBy(x => x.Name)
                .Select(x => new ConnectorInfo(x.Key, x.Any(c => c.IsPrimary), x.Any(c => !c.IsPrimary)))
                .ToArray();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to discover connectors");
            return Array.Empty<ConnectorInfo>();
        }
    }

    public async Task RemoveConnector(string name)
    {
        // The check comes before any request, so an unauthorized call sends nothing.
        if (!_userRoles.WriteConnector.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        var url = _service.Url.AppendPathSegments("discovery", "remove-connector");
        // The body is an anonymous object carrying only the connector name, and no response is
        // read.
        await _service.PostWithoutResponseAsync(url, new { name });
    }
}
