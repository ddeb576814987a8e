/*
 * Immutable record describing a simulator: identity, enabled flag, sample period, type,
 * attributes, parameters, variables, handlers and audit fields, shared through IDefinition.
 */
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;

namespace Telvalor.Desktop.Services.Simulator;

/// <summary>
/// Positional record equality compares members, but the arrays and dictionary compare by reference.
/// </summary>
public record SimulatorDefinition (
    string Name,
    string DisplayName,
    string Description,
    bool IsEnabled,
    TimeSpan Sample, 
    string Type,
    AttributeDefinition[] Attributes,
    Dictionary<string, string> Parameters,
    SimulatorVariableDefinition[] Variables,
    HandlerDefinition[] Handlers,
    string CreatedBy,
    string UpdatedBy,
    DateTime CreatedAt,
    DateTime UpdatedAt
) : IDefinition;
