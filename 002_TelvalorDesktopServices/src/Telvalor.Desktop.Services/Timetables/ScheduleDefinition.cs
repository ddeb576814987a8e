/*
 * Defines the schedule record with its time window, UTC hour offset, month-start flag and ordered
 * shifts, on top of the shared object definition base. ScheduleService keeps the shift times in
 * the schedule's own offset.
 */
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Timetables;

public record ScheduleDefinition(
    string Name,
    string DisplayName,
    string Description,
    TimeOnly ScheduleStart,
    TimeOnly ScheduleFinish,
    int UtcOffset,
    bool IsDefaultSchedule,
    bool MatchTheMonthStart,
    ShiftDefinition[] Shifts,
    AttributeDefinition[] Attributes,
    string CreatedBy,
    string UpdatedBy,
    DateTime CreatedAt,
    DateTime UpdatedAt)
    : TechnoObjectDefinition(Name, DisplayName, Description, Attributes, CreatedBy, UpdatedBy, CreatedAt, UpdatedAt)
{
    public override IEnumerable<VariableWithHandlers> GetAllVariables()
    {
        // Embedded and regular variables go to the factory as one combined list, while templated
        // variables and both handler sets are passed separately.
        var variables = VariableWithHandlersFactory
            .Create(EmbeddedVariables.Concat(Variables), TemplatedVariables, Handlers, TemplatedHandlers);
        foreach (var variable in variables)
        {
            yield return variable;
        }
    }

    /// <summary>
    /// Unlike GetAllVariables, the names also include the templated variables.
    /// </summary>
    public override IEnumerable<string> GetAllVariableNames()
        => EmbeddedVariables.Concat(Variables).Concat(TemplatedVariables).Select(x => x.Name);
}

/// <summary>
/// Order maps to the server's shift number, and StartTime/FinishTime carry only hour and minute.
/// </summary>
public record ShiftDefinition(Guid Id, string DisplayName, int Order, TimeOnly StartTime, TimeOnly FinishTime);
