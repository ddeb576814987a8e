using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Connector;

public record ConnectorDefinition(
    string Name,
    string DisplayName,
    string Description,
    bool? HasReserve,
    ConnectorConfigurationDefinition ConnectorConfiguration,
    bool UseConnectorTimestamp,
    AttributeDefinition[] Attributes,
    VariableDefinition[] Variables,
    VariableDefinition[] EmbeddedVariables,
    TaggedVariableDefinition[] TaggedVariables,
    HandlerDefinition[] Handlers,
    string CreatedBy,
    string UpdatedBy,
    DateTime CreatedAt,
    DateTime UpdatedAt);
