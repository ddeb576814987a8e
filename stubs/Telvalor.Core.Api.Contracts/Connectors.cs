// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it): connectors
// (configuration, tags, status), connector discovery and ETL.
using Telvalor.Core.Api.Contracts.Connector;
using Telvalor.Core.Api.Contracts.Handler;
using Telvalor.Core.Api.Contracts.Techno;
using Telvalor.Core.Api.Contracts.Variable;

namespace Telvalor.Core.Api.Contracts.Common
{
    public record DeleteRequest<T>(T Name);
}

namespace Telvalor.Core.Api.Contracts.Connector
{
    public enum RedundancyModelDto
    {
        ActiveActive,
        ActivePassive
    }

    public record RedundancyConfigurationDto(RedundancyModelDto RedundancyModel, TimeSpan HealthCheckPeriod, string PrimaryConnectorAddress);

    public record ConnectorConfigurationDto(
        TimeSpan UpdatePeriod,
        TimeSpan TimeBeforeArchive,
        TimeSpan MaxValuesStoringTime,
        Dictionary<string, string> ConnectionParams,
        RedundancyConfigurationDto? RedundancyConfiguration);
}

namespace Telvalor.Core.Api.Contracts.Connector.Get
{
    public record GetConnectorResponse(
        string Name,
        string DisplayName,
        string Description,
        bool? HasReserve,
        ConnectorConfigurationDto ConnectorConfigurationDto,
        bool UseConnectorTimestamp,
        AttributeValueDto[] Attributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] EmbeddedVariables,
        TaggedVariableDefinitionDto[] TaggedVariables,
        HandlerDefinitionDto[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);

    public record ConnectorTagDto(string TagId, string DisplayName, string TagType, string Origin);

    public record GetConnectorTagsResponse(ConnectorTagDto[] AvailableTags);

    public record GetBrowsingStatusResponse(string Status);

    public record GetConnectorStatusResponse(string Name, string Status);

    public record ConnectorStatusInfo(string Name, string Status);

    public record GetConnectorsStatusResponse(ConnectorStatusInfo[] Items);
}

namespace Telvalor.Core.Api.Contracts.Connector.Post
{
    public record CreateConnectorRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        ConnectorConfigurationDto ConnectorConfigurationDto,
        bool UseConnectorTimestamp);

    public record CreateConnectorResponse(
        string Name,
        string DisplayName,
        string Description,
        ConnectorConfigurationDto ConnectorConfigurationDto,
        bool UseConnectorTimestamp,
        AttributeValueDto[] Attributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] EmbeddedVariables,
        HandlerDefinitionDto[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);

    public record UploadTagInfoDto(string TagId, string DisplayName, string TagType);

    public record UploadConnectorTagsRequest(string ConnectorName, UploadTagInfoDto[] Tags);
}

namespace Telvalor.Core.Api.Contracts.Connector.Put
{
    public record UpdateConnectorRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        VariableDefinitionDto[] Variables,
        TaggedVariableDefinitionDto[] TaggedVariables,
        HandlerDefinitionDto[] Handlers,
        ConnectorConfigurationDto ConnectorConfigurationDto,
        bool UseConnectorTimestamp);

    public record BrowseConnectorTagsRequest(string ConnectorName);
}

namespace Telvalor.Core.Api.Contracts.DynamicSettings.Module
{
    // ConnectorService names this namespace but uses nothing from it; this type only makes the namespace exist.
    internal static class NamespaceAnchor { }
}

namespace Telvalor.Core.Api.Contracts.Discovery.Connectors
{
    public record DiscoveredConnectorDto(string Name, bool IsPrimary);

    public record ConnectorDiscoveryResponse(DiscoveredConnectorDto[] AvailableConnectors);
}

namespace Telvalor.Core.Api.Contracts.Etl.Get
{
    public enum EtlStatus
    {
        Unknown,
        Created,
        Working,
        Paused,
        Failed,
        Stopped
    }

    public record EtlStatusInfo(string EtlName, EtlStatus Status);

    public record GetEtlStatusResponse(EtlStatusInfo[] Items);

    public record GetEtlResponse(
        string Name,
        string DisplayName,
        string? Description,
        TimeSpan BatchTime,
        int BatchSize,
        TimeSpan[] Backoffs,
        string EtlType,
        DateTime? DateFromUtc,
        DateTime? DateToUtc,
        Dictionary<string, string?> Config,
        AttributeValueDto[] Attributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] EmbeddedVariables,
        HandlerDefinitionDto[] Handlers,
        string? CreatedBy,
        string? UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Etl.Post
{
    public record CreateEtlRequest(
        string Name,
        string DisplayName,
        string? Description,
        Dictionary<string, string?> Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        TimeSpan BatchTime,
        int BatchSize,
        TimeSpan[] Backoffs,
        string EtlType,
        DateTime? DateFromUtc,
        DateTime? DateToUtc,
        Dictionary<string, string?> Config);

    public record CreateEtlResponse(
        string Name,
        string DisplayName,
        string? Description,
        TimeSpan BatchTime,
        int BatchSize,
        TimeSpan[] Backoffs,
        string EtlType,
        DateTime FromUtc,
        DateTime ToUtc,
        Dictionary<string, string?> Config,
        AttributeValueDto[] Attributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] EmbeddedVariables,
        HandlerDefinitionDto[] Handlers,
        string? CreatedBy,
        string? UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);

    public record StartEtlRequest(string EtlName);

    public record PauseEtlRequest(string EtlName);

    public record StopEtlRequest(string EtlName);
}

namespace Telvalor.Core.Api.Contracts.Etl.Put
{
    public record UpdateEtlRequest(
        string Name,
        string DisplayName,
        string? Description,
        Dictionary<string, string> Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        TimeSpan BatchTime,
        int BatchSize,
        TimeSpan[] Backoffs,
        string EtlType,
        DateTime? DateFromUtc,
        DateTime? DateToUtc,
        Dictionary<string, string?> Config);
}
