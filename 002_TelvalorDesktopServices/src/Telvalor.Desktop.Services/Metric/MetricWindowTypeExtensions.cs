/*
 * Sorts window types into astronomical ones, named one by one, and technical ones, which are every
 * other value.
 */
namespace Telvalor.Desktop.Services.Metric;

public static class MetricWindowTypeExtensions
{
    public static bool IsAstronomical(this MetricWindowType type)
    {
        // None counts as astronomical. Any value not listed here, including ones added later, is
        // treated as technical.
        return type == MetricWindowType.None ||
               type == MetricWindowType.FiveMinute ||
               type == MetricWindowType.Hour ||
               type == MetricWindowType.Day ||
               type == MetricWindowType.Week ||
               type == MetricWindowType.Month ||
               type == MetricWindowType.Quarter ||
               type == MetricWindowType.Year;
    }

    public static bool IsTechnical(this MetricWindowType type)
    {
        return !type.IsAstronomical();
    }
}
