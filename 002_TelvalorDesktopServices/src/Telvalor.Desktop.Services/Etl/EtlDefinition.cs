/*
 * Describes one ETL object. It adds batching, backoff delays, an ETL type, a time window and
 * free-form config to the shared fields of TechnoObjectDefinition. Its two overrides list the
 * object's variables in a fixed order: embedded variables first, then declared ones, with
 * templated variables joined after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Etl;

public record EtlDefinition(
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
    AttributeDefinition[] Attributes,
    VariableDefinition[] Variables,
    VariableDefinition[] EmbeddedVariables,
    HandlerDefinition[] Handlers,
    string? CreatedBy,
    string? UpdatedBy,
    DateTime CreatedAt,
    DateTime UpdatedAt) :
    TechnoObjectDefinition(
        Name: Name,
        DisplayName: DisplayName,
        Description: Description,
        Attributes: Attributes,
        Variables: Variables,
        EmbeddedVariables: EmbeddedVariables,
        Handlers: Handlers,
        CreatedBy: CreatedBy,
        UpdatedBy: UpdatedBy,
        CreatedAt: CreatedAt,
        UpdatedAt: UpdatedAt)
{
    public override IEnumerable<VariableWithHandlers> GetAllVariables()
    {
        // Embedded and declared variables go to the factory as one sequence, embedded first. The
        // factory pairs them with the templated variables and handlers inherited from the base
        // record.
        IEnumerable<VariableWithHandlers> templatedVarsWithHandlers =
            VariableWithHandlersFactory.Create(
                EmbeddedVariables.Concat(Variables),
                TemplatedVariables,
                Handlers,
                TemplatedHandlers);
        // Yielding makes this an iterator, so the factory runs only when the result is enumerated,
        // and again on each new enumeration.
        foreach (VariableWithHandlers varWithHandlers in templatedVarsWithHandlers)
            yield return varWithHandlers;
    }

    public override IEnumerable<string> GetAllVariableNames()
    {
        // Names come back in the order embedded, declared, templated. Duplicates across the three
        // lists are kept.
        return EmbeddedVariables
            .Concat(Variables)
            .Concat(TemplatedVariables)
            .Select(x => x.Name);
    }
}
