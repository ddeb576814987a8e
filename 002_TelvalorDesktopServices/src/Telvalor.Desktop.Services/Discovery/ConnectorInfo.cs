/*
 * Connector name with flags for whether primary and reserve entries were discovered.
 */
namespace Telvalor.Desktop.Services.Discovery;

public record ConnectorInfo(string Name, bool HasPrimary, bool HasReserve);
