/*
 * Extension that strips the sub-second part of a DateTime.
 */
namespace Telvalor.Desktop.Services.Common;

public static class DateTimeExtensions
{
    public static DateTime TruncateMilliseconds(this DateTime dateTime)
    {
        // The remainder is the fraction of a second, e.g. 10:15:30.7504 loses 7,504,000 ticks, so
        // microseconds go too, not just milliseconds; AddTicks keeps the Kind.
        var ticks = dateTime.Ticks % TimeSpan.TicksPerSecond;
        return dateTime.AddTicks(-ticks);
    }
}
