/*
 * Lists the kinds of splitter source period: a plain interval or a schedule window.
 */
namespace Telvalor.Desktop.Services.Splitter;

public enum SplitterSourcePeriodType
{
    Interval,
    ScheduleWindow
}
