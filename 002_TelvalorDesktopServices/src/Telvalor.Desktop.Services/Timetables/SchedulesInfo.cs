/*
 * Wraps schedule names; ToString yields Name, not DisplayName.
 */
namespace Telvalor.Desktop.Services.Timetables;

public record SchedulesInfo(ScheduleInfo[] Schedules);

public record ScheduleInfo(string Name, string DisplayName)
{
    public override string ToString() => Name;
}
