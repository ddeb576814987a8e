// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it): basic objects,
// scopes, templates, simulators, mnemo-schemes and schedules (create, get, update, scope members, shifts).
using Telvalor.Core.Api.Contracts.Handler;
using Telvalor.Core.Api.Contracts.Schedules;
using Telvalor.Core.Api.Contracts.Techno;
using Telvalor.Core.Api.Contracts.TemplateAttributes;
using Telvalor.Core.Api.Contracts.Variable;

namespace Telvalor.Core.Api.Contracts.Basic.Get
{
    public record GetBasicResponse(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName,
        AttributeValueDto[] Attributes,
        AttributeValueDto[] TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] TemplatedVariables,
        HandlerDefinitionDto[] Handlers,
        HandlerDefinitionDto[] TemplatedHandlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Basic.Post
{
    public record CreateBasicRequest(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName,
        Dictionary<string, string> Attributes,
        Dictionary<string, string> TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);

    public record CreateBasicResponse(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName,
        AttributeValueDto[] Attributes,
        AttributeValueDto[] TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] TemplatedVariables,
        HandlerDefinitionDto[] Handlers,
        HandlerDefinitionDto[] TemplatedHandlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Basic.Put
{
    public record UpdateBasicRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        Dictionary<string, string> TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);
}

namespace Telvalor.Core.Api.Contracts.Scope.Get
{
    public record GetScopeResponse(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName,
        AttributeValueDto[] Attributes,
        AttributeValueDto[] TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] TemplatedVariables,
        VariableDefinitionDto[] EmbeddedVariables,
        HandlerDefinitionDto[] Handlers,
        HandlerDefinitionDto[] TemplatedHandlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Scope.Members
{
    public record AddScopeMembersRequest(string ScopeName, string[] Members);

    public record RemoveScopeMembersRequest(string ScopeName, string[] Members);
}

namespace Telvalor.Core.Api.Contracts.Scope.Post
{
    public record CreateScopeRequest(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName,
        Dictionary<string, string> Attributes,
        Dictionary<string, string> TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);

    public record CreateScopeResponse(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName,
        AttributeValueDto[] Attributes,
        AttributeValueDto[] TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        VariableDefinitionDto[] TemplatedVariables,
        VariableDefinitionDto[] EmbeddedVariables,
        HandlerDefinitionDto[] Handlers,
        HandlerDefinitionDto[] TemplatedHandlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Scope.Put
{
    public record UpdateScopeRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        Dictionary<string, string> TemplatedAttributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);
}

namespace Telvalor.Core.Api.Contracts.TechnoScheme
{
    // ScopeService names this namespace but uses nothing from it; this type only makes the namespace exist.
    internal static class NamespaceAnchor { }
}

namespace Telvalor.Core.Api.Contracts.TemplateAttributes
{
    public enum AttributeChangeType
    {
        NoChanges,
        Add,
        Update,
        SoftDelete,
        HardDelete
    }

    public record AttributeUpdate(string AttributeName, string OldValue, string NewValue, AttributeChangeType ChangeType);

    public record AttributesUpdatesCollection(AttributeUpdate[] Updates);
}

namespace Telvalor.Core.Api.Contracts.Template.Get
{
    public record GetTemplateResponse(
        string Name,
        string DisplayName,
        string Kind,
        string Description,
        AttributeValueDto[] Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Template.Post
{
    public record CreateTemplateRequest(
        string Name,
        string DisplayName,
        string Kind,
        string Description,
        Dictionary<string, string> Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);

    public record CreateTemplateResponse(
        string Name,
        string DisplayName,
        string Kind,
        string Description,
        AttributeValueDto[] Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Template.Put
{
    public record UpdateTemplateRequest(
        string Name,
        string DisplayName,
        string Description,
        AttributesUpdatesCollection Attributes,
        VariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);
}

namespace Telvalor.Core.Api.Contracts.Simulator.Get
{
    public record GetSimulatorResponse(
        string Name,
        string DisplayName,
        string Description,
        bool IsEnabled,
        TimeSpan Sample,
        string Type,
        AttributeValueDto[] Attributes,
        Dictionary<string, string> Parameters,
        SimulatorVariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Simulator.Post
{
    public record CreateSimulatorRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        bool IsEnabled,
        TimeSpan Sample,
        string Type,
        Dictionary<string, string> Parameters,
        SimulatorVariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);

    public record CreateSimulatorResponse(
        string Name,
        string DisplayName,
        string Description,
        bool IsEnabled,
        TimeSpan Sample,
        string Type,
        AttributeValueDto[] Attributes,
        Dictionary<string, string> Parameters,
        SimulatorVariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Simulator.Put
{
    public record UpdateSimulatorRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        bool IsEnabled,
        TimeSpan Sample,
        string Type,
        Dictionary<string, string> Parameters,
        SimulatorVariableDefinitionDto[] Variables,
        HandlerDefinitionDto[] Handlers);
}

namespace Telvalor.Core.Api.Contracts.MnemoScheme.Get
{
    public record GetMnemoSchemeResponse(
        string Name,
        string DisplayName,
        string Description,
        string SchemeDescription,
        AttributeValueDto[] Attributes,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.MnemoScheme.Post
{
    public record CreateMnemoSchemeRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        string SchemeDescription);

    public record CreateMnemoSchemeResponse(
        string Name,
        string DisplayName,
        string Description,
        string SchemeDescription,
        AttributeValueDto[] Attributes,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.MnemoScheme.Put
{
    public record UpdateMnemoSchemeRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        string SchemeDescription);
}

namespace Telvalor.Core.Api.Contracts.Schedules
{
    public record ShiftDto(Guid Id, string DisplayName, TimeOnly ShiftStart, TimeOnly ShiftEnd, int ShiftNumber);

    public record ScheduleInfoDto(string Name, string DisplayName);
}

namespace Telvalor.Core.Api.Contracts.Schedules.Get
{
    public record GetScheduleResponse(
        string Name,
        string DisplayName,
        string Description,
        TimeSpan TimeZone,
        bool IsDefault,
        bool StartsWithFirstDay,
        ShiftDto[] Shifts,
        AttributeValueDto[] Attributes,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);

    public record GetSchedulesResponse(ScheduleInfoDto[] Schedules);

    public record GetDefaultScheduleResponse(ScheduleInfoDto? DefaultSchedule);
}

namespace Telvalor.Core.Api.Contracts.Schedules.Post
{
    public record CreateScheduleRequest(
        TimeSpan TimeZone,
        bool StartsWithFirstDay,
        bool IsDefault,
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes);

    public record CreateScheduleResponse(
        string Name,
        string DisplayName,
        string Description,
        TimeSpan TimeZone,
        bool StartsWithFirstDay,
        AttributeValueDto[] Attributes,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Schedules.Put
{
    public record UpdateScheduleRequest(
        TimeSpan TimeZone,
        bool StartsWithFirstDay,
        bool IsDefault,
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes);

    public record UpdateShiftsRequest(string ScheduleName, IReadOnlyCollection<ShiftDto> Shifts);
}
