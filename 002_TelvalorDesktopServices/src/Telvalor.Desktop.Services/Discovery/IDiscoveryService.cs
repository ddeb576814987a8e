/*
 * Declares a cancellable lookup of ConnectorInfo entries and removal by name.
 */
namespace Telvalor.Desktop.Services.Discovery;

public interface IDiscoveryService
{
    Task<ConnectorInfo[]> DiscoverConnectors(CancellationToken cancellationToken);

    Task RemoveConnector(string name);
}
