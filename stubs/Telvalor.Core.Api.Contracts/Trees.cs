// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it):
// the object tree (hierarchy), the derivation tree, techno details and validation.

namespace Telvalor.Core.Api.Contracts.Hierarchy
{
    public record HierarchyItemDto(string Name, string Type, string DisplayName, string ParentName);

    public record GetParentResponse(HierarchyItemDto? Parent);

    public record GetChildrenResponse(IReadOnlyCollection<HierarchyItemDto> Children);
}

namespace Telvalor.Core.Api.Contracts.Hierarchy.Get
{
    public record GetHierarchyResponse(IReadOnlyCollection<HierarchyItemDto> Items);
}

namespace Telvalor.Core.Api.Contracts.Derivation
{
    public record DerivationItemDto(string Name, string Type, string DisplayName, string? Kind, string? TemplateName);
}

namespace Telvalor.Core.Api.Contracts.Derivation.Get
{
    public record GetDerivationResponse(IReadOnlyCollection<DerivationItemDto> Items);
}

namespace Telvalor.Core.Api.Contracts.Techno
{
    public record GetTechnoDetailsResponse(string Name, string DisplayName, string Type);

    public record GetTechnoDisplayNameAndTypeRequest(string[] Names);

    public record GetTechnoDisplayNameAndTypeResponse(IReadOnlyCollection<GetTechnoDetailsResponse> Items);
}

namespace Telvalor.Core.Api.Contracts.Validation.Name
{
    public record NameValidationResponse(bool IsValid, string? Details);
}

namespace Telvalor.Core.Api.Contracts.Variable
{
    public record ValidateVariableScriptRequest(string Kind, string Function);

    public record ValidateVariableScriptResponse(bool IsSuccessful, string? Error);
}
