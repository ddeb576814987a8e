/*
 * Holds a connector's update, archive and value-retention periods, its connection parameters and
 * an optional redundancy setup.
 */
using System;
using System.Collections.Generic;

namespace Telvalor.Desktop.Services.Connector
{
    public record ConnectorConfigurationDefinition(
        TimeSpan UpdatePeriod,
        TimeSpan TimeBeforeArchive,
        TimeSpan MaxValuesStoringTime,
        Dictionary<string, string> ConnectionParams,
        RedundancyConfigurationDefinition? RedundancyConfiguration);
}
