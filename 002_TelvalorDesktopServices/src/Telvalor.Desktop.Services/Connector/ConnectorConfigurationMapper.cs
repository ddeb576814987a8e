/*
 * Converts connector and redundancy settings between the API contract types and the desktop
 * definitions, in both directions. Each configuration Map hands its nested redundancy part to the
 * redundancy Map overload, which in turn maps the redundancy model enum, so one call converts the
 * whole tree from the top down. Timing values, connection parameters and the primary connector
 * address are passed over unchanged.
 */
using System;
using Telvalor.Core.Api.Contracts.Connector;

namespace Telvalor.Desktop.Services.Connector
{
    public static class ConnectorConfigurationMapperExtension
    {
        public static ConnectorConfigurationDefinition Map(this ConnectorConfigurationDto dto)
        {
            // A missing redundancy configuration stays null instead of being mapped. The
            // ConnectionParams dictionary is passed by reference, so both objects share one
            // instance and an edit to one shows in the other.
            return new ConnectorConfigurationDefinition(dto.UpdatePeriod, dto.TimeBeforeArchive, dto.MaxValuesStoringTime, dto.ConnectionParams, dto.RedundancyConfiguration is null ? null! : dto.RedundancyConfiguration.Map());
        }
        
        public static ConnectorConfigurationDto Map(this ConnectorConfigurationDefinition def)
        {
            return new ConnectorConfigurationDto(def.UpdatePeriod, def.TimeBeforeArchive, def.MaxValuesStoringTime, def.ConnectionParams, def.RedundancyConfiguration is null ? null! : def.RedundancyConfiguration.Map());
        }
        
        public static RedundancyConfigurationDefinition Map(this RedundancyConfigurationDto dto)
        {
            return new RedundancyConfigurationDefinition(dto.RedundancyModel.Map(), dto.HealthCheckPeriod, dto.PrimaryConnectorAddress);
        }
        
        public static RedundancyConfigurationDto Map(this RedundancyConfigurationDefinition def)
        {
            return new RedundancyConfigurationDto(def.RedundancyModel.Map(), def.HealthCheckPeriod, def.PrimaryConnectorAddress);
        }
        
        public static RedundancyModel Map(this RedundancyModelDto dto)
        {
            // Only the two known models map; any other value of the enum, such as a cast integer,
            // throws ArgumentOutOfRangeException.
            return dto switch
            {
                RedundancyModelDto.ActiveActive => RedundancyModel.ActiveActive,
                RedundancyModelDto.ActivePassive => RedundancyModel.ActivePassive,
                _ => throw new ArgumentOutOfRangeException(nameof(dto))
            };
        }
        
        public static RedundancyModelDto Map(this RedundancyModel model)
        {
            return model switch
            {
                RedundancyModel.ActiveActive => RedundancyModelDto.ActiveActive,
                RedundancyModel.ActivePassive => RedundancyModelDto.ActivePassive,
                _ => throw new ArgumentOutOfRangeException(nameof(model))
            };
        }
    }
}
