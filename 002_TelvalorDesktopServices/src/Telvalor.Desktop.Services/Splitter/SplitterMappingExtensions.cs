/*
 * Converts splitter window lists and two splitter enums between the desktop service models and the
 * API contract DTOs, in both directions. Window lists are mapped element by element, reuse the
 * metric window-type mappers, and are copied into arrays right away. Each enum pair maps its two
 * named members one to one. Any other value throws ArgumentOutOfRangeException, so a member added
 * on one side without a matching case fails during mapping.
 */
using Telvalor.Core.Api.Contracts.Splitter;
using Telvalor.Desktop.Services.Metric;

namespace Telvalor.Desktop.Services.Splitter;

public static class SplitterMappingExtensions
{
    /// <summary>
    /// Builds each DTO from the window type, mapped with ToMetricWindowTypeDto, and the unchanged
    /// Divisor. ToArray runs the query immediately, so later changes to the source sequence are not
    /// reflected.
    /// </summary>
    public static IReadOnlyList<SplitterAlgorithmWindowDto> ToSplitterWindowsDto(this IEnumerable<SplitterAlgorithmWindow> windows)
    {
        return windows
            .Select(x => new SplitterAlgorithmWindowDto(
                x.WindowType.ToMetricWindowTypeDto(),
                x.Divisor
            ))
            .ToArray();
    }
    
    /// <summary>
    /// Reverses ToSplitterWindowsDto: a DTO window with Divisor 4 becomes a model window with
    /// Divisor 4 and the matching metric window type.
    /// </summary>
    public static IReadOnlyList<SplitterAlgorithmWindow> ToSplitterWindows(this IEnumerable<SplitterAlgorithmWindowDto> windows)
    {
        return windows
            .Select(x => new SplitterAlgorithmWindow(
                x.WindowType.ToMetricWindowType(),
                x.Divisor
            ))
            .ToArray();
    }

    public static SplitterAlgorithmDirectionDto ToSplitterAlgorithmDirectionDto(this SplitterAlgorithmDirection x)
    {
        return x switch
        {
            SplitterAlgorithmDirection.Forward => SplitterAlgorithmDirectionDto.Forward,
            SplitterAlgorithmDirection.Backward => SplitterAlgorithmDirectionDto.Backward,
            _ => throw new ArgumentOutOfRangeException(nameof(x), x, null)
        };
    }

    public static SplitterAlgorithmDirection ToSplitterAlgorithmDirection(this SplitterAlgorithmDirectionDto x)
    {
        return x switch
        {
            SplitterAlgorithmDirectionDto.Forward => SplitterAlgorithmDirection.Forward,
            SplitterAlgorithmDirectionDto.Backward => SplitterAlgorithmDirection.Backward,
            _ => throw new ArgumentOutOfRangeException(nameof(x), x, null)
        };
    }

    public static SplitterSourcePeriodTypeDto ToSplitterSourcePeriodTypeDto(this SplitterSourcePeriodType x)
    {
        return x switch
        {
            SplitterSourcePeriodType.Interval => SplitterSourcePeriodTypeDto.Interval,
            SplitterSourcePeriodType.ScheduleWindow => SplitterSourcePeriodTypeDto.ScheduleWindow,
            _ => throw new ArgumentOutOfRangeException(nameof(x), x, null)
        };
    }

    public static SplitterSourcePeriodType ToSplitterSourcePeriodType(this SplitterSourcePeriodTypeDto x)
    {
        return x switch
        {
            SplitterSourcePeriodTypeDto.Interval => SplitterSourcePeriodType.Interval,
            SplitterSourcePeriodTypeDto.ScheduleWindow => SplitterSourcePeriodType.ScheduleWindow,
            _ => throw new ArgumentOutOfRangeException(nameof(x), x, null)
        };
    }
}
