// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it):
// the records shared by the techno objects (update response, attribute values, variables, handlers).

namespace Telvalor.Core.Api.Contracts.Common
{
    public record TechnoObjectUpdateResponse(string UpdatedBy, DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Techno
{
    public record AttributeValueDto(string AttributeName, string AttributeDisplayName, string Value, string AttributeType, string HandbookName);
}

namespace Telvalor.Core.Api.Contracts.Variable
{
    public record VariableDefinitionDto(
        string Name,
        string DisplayName,
        string Kind,
        bool IsPersistence,
        bool IsHistorize,
        Dictionary<string, string> Attributes);

    public record TaggedVariableDefinitionDto(
        string TagId,
        string Name,
        string DisplayName,
        string Kind,
        bool IsPersistence,
        bool IsHistorize,
        Dictionary<string, string> Attributes,
        double? ValueDeadBand);

    public record SimulatorVariableDefinitionDto(
        double AmplitudeOffset,
        string Name,
        string DisplayName,
        string Kind,
        Dictionary<string, string> Attributes,
        bool IsPersistence,
        bool IsHistorize);
}

namespace Telvalor.Core.Api.Contracts.Handler
{
    public record HandlerDefinitionDto(string HandlerKind, string VariableName, Dictionary<string, string> HandlerParamValues);
}
