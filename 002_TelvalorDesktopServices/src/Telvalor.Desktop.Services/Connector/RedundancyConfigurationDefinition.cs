/*
 * Positional record grouping a redundancy model, health-check period and primary connector
 * address.
 */
namespace Telvalor.Desktop.Services.Connector;

public record RedundancyConfigurationDefinition(
    RedundancyModel RedundancyModel,
    TimeSpan HealthCheckPeriod,
    string PrimaryConnectorAddress)
{
}
