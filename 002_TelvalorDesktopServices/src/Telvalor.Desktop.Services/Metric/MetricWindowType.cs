/*
 * Window kinds with None at 0, ahead of thirteen named windows from Minute to ScheduleYear.
 */
namespace Telvalor.Desktop.Services.Metric;

public enum MetricWindowType
{
    None,
    Minute,
    FiveMinute,
    Hour,
    Day,
    Week,
    Month,
    Quarter,
    Year,
    ScheduleShift,
    ScheduleDay,
    ScheduleWeek,
    ScheduleMonth,
    ScheduleYear
}
