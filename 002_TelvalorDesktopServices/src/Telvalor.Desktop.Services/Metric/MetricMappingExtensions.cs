/*
 * Converts metric data between the API contract DTOs and the desktop model types, in both
 * directions. Enum pairs are matched arm by arm, and any value without an arm throws
 * ArgumentOutOfRangeException. Source and window-config converters are built on top of those enum
 * converters. The sequence helpers are lazy, while the window-config converters copy their windows
 * into new arrays straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telvalor.Core.Api.Contracts.Metric;

namespace Telvalor.Desktop.Services.Metric
{
    /// <summary>
    /// Each method is an extension method, so callers such as MetricService chain them on a DTO or
    /// model, e.g. response.Sources.ToSources().
    /// </summary>
    public static class MetricMappingExtensions
    {
        /// <summary>
        /// The object type goes through ToMetricSourceObjectType, so an unmapped kind throws here.
        /// The three strings are passed across unchanged, with the DTO's ScriptVariableAlias
        /// filling the model's last constructor argument.
        /// </summary>
        public static MetricSource ToMetricSource(this MetricSourceDto dto)
        {
            return new MetricSource(
                dto.SourceObjectType.ToMetricSourceObjectType(),
                dto.ObjectName,
                dto.VariableName,
                dto.ScriptVariableAlias);
        }

        /// <summary>
        /// This mirrors ToMetricSource. The model's VariableNameAlias fills the DTO's alias slot,
        /// so a round trip keeps all four values.
        /// </summary>
        public static MetricSourceDto ToMetricSourceDto(this MetricSource source)
        {
            return new MetricSourceDto(
                source.ObjectType.ToMetricSourceObjectTypeDto(),
                source.ObjectName,
                source.VariableName,
                source.VariableNameAlias);
        }

        /// <summary>
        /// Select is deferred, so nothing is converted and no enum exception can surface until the
        /// result is enumerated. MetricService therefore follows it with ToArray. Enumerating the
        /// result twice converts every element twice.
        /// </summary>
        public static IEnumerable<MetricSource> ToSources(this IEnumerable<MetricSourceDto> dtos)
        {
            return dtos.Select(x => x.ToMetricSource());
        }

        /// <summary>
        /// This is deferred in the same way as ToSources. A null sequence makes Select throw
        /// ArgumentNullException as soon as it is called.
        /// </summary>
        public static IEnumerable<MetricSourceDto> ToSourcesDto(this IEnumerable<MetricSource> sources)
        {
            return sources.Select(x => x.ToMetricSourceDto());
        }

        /// <summary>
        /// Values are matched by enum member name rather than by casting the number, so the two
        /// enums need not share numeric values. A number cast into the enum that has no arm throws
        /// ArgumentOutOfRangeException carrying that value. A new window kind needs an arm here and
        /// in ToMetricWindowTypeDto.
        /// </summary>
        public static MetricWindowType ToMetricWindowType(this MetricWindowTypeDto dto)
        {
            return dto switch
            {
                MetricWindowTypeDto.Minute => MetricWindowType.Minute,
                MetricWindowTypeDto.FiveMinute => MetricWindowType.FiveMinute,
                MetricWindowTypeDto.Hour => MetricWindowType.Hour,
                MetricWindowTypeDto.Day => MetricWindowType.Day,
                MetricWindowTypeDto.Week => MetricWindowType.Week,
                MetricWindowTypeDto.Month => MetricWindowType.Month,
                MetricWindowTypeDto.Quarter => MetricWindowType.Quarter,
                MetricWindowTypeDto.Year => MetricWindowType.Year,
                MetricWindowTypeDto.ScheduleShift => MetricWindowType.ScheduleShift,
                MetricWindowTypeDto.ScheduleDay => MetricWindowType.ScheduleDay,
                MetricWindowTypeDto.ScheduleWeek => MetricWindowType.ScheduleWeek,
                MetricWindowTypeDto.ScheduleMonth => MetricWindowType.ScheduleMonth,
                MetricWindowTypeDto.ScheduleYear => MetricWindowType.ScheduleYear,
                _ => throw new ArgumentOutOfRangeException(nameof(dto), dto, null)
            };
        }

        public static MetricWindowTypeDto ToMetricWindowTypeDto(this MetricWindowType type)
        {
            return type switch
            {
                MetricWindowType.Minute => MetricWindowTypeDto.Minute,
                MetricWindowType.FiveMinute => MetricWindowTypeDto.FiveMinute,
                MetricWindowType.Hour => MetricWindowTypeDto.Hour,
                MetricWindowType.Day => MetricWindowTypeDto.Day,
                MetricWindowType.Week => MetricWindowTypeDto.Week,
                MetricWindowType.Month => MetricWindowTypeDto.Month,
                MetricWindowType.Quarter => MetricWindowTypeDto.Quarter,
                MetricWindowType.Year => MetricWindowTypeDto.Year,
                MetricWindowType.ScheduleShift => MetricWindowTypeDto.ScheduleShift,
                MetricWindowType.ScheduleDay => MetricWindowTypeDto.ScheduleDay,
                MetricWindowType.ScheduleWeek => MetricWindowTypeDto.ScheduleWeek,
                MetricWindowType.ScheduleMonth => MetricWindowTypeDto.ScheduleMonth,
                MetricWindowType.ScheduleYear => MetricWindowTypeDto.ScheduleYear,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
        }

        /// <summary>
        /// Only Object and Metric have arms. Any other value throws in this direction and in
        /// ToMetricSourceObjectType.
        /// </summary>
        public static MetricSourceObjectTypeDto ToMetricSourceObjectTypeDto(this MetricSourceObjectType type)
        {
            return type switch
            {
                MetricSourceObjectType.Object => MetricSourceObjectTypeDto.Object,
                MetricSourceObjectType.Metric => MetricSourceObjectTypeDto.Metric,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
        }

        public static MetricSourceObjectType ToMetricSourceObjectType(this MetricSourceObjectTypeDto type)
        {
            return type switch
            {
                MetricSourceObjectTypeDto.Object => MetricSourceObjectType.Object,
                MetricSourceObjectTypeDto.Metric => MetricSourceObjectType.Metric,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
        }
        
        /// <summary>
        /// Offset is copied as is, and each window is rebuilt as its mapped type paired with its
        /// CalculationPeriod. ToArray runs at once, so an unmapped window type throws during this
        /// call rather than later.
        /// </summary>
        public static MetricAstronomicalWindowsConfigDto ToAstronomicalWindowsConfigDto(this MetricAstronomicalWindowsConfig config)
        {
            return new MetricAstronomicalWindowsConfigDto(
                config.Offset,
                config.Windows.Select(x => new MetricWindowDto(x.Type.ToMetricWindowTypeDto(), x.CalculationPeriod)).ToArray());
        }

        public static MetricAstronomicalWindowsConfig ToAstronomicalWindowsConfig(
            this MetricAstronomicalWindowsConfigDto config)
        {
            return new MetricAstronomicalWindowsConfig(
                config.Offset,
                config.Windows.Select(x => new MetricWindow(x.Type.ToMetricWindowType(), x.CalculationPeriod)).ToArray());
        }
        
        /// <summary>
        /// This has the same shape as the astronomical mapping, but the config carries ScheduleName
        /// instead of an offset.
        /// </summary>
        public static MetricTechnicalWindowsConfigDto ToTechnicalWindowsConfigDto(this MetricTechnicalWindowsConfig config)
        {
            return new MetricTechnicalWindowsConfigDto(
                config.ScheduleName,
                config.Windows.Select(x => new MetricWindowDto(x.Type.ToMetricWindowTypeDto(), x.CalculationPeriod)).ToArray());
        }

        /// <summary>
        /// The reverse of ToTechnicalWindowsConfigDto. Its windows are also copied eagerly into a
        /// new array.
        /// </summary>
        public static MetricTechnicalWindowsConfig ToTechnicalWindowsConfig(
            this MetricTechnicalWindowsConfigDto config)
        {
            return new MetricTechnicalWindowsConfig(
                config.ScheduleName,
                config.Windows.Select(x => new MetricWindow(x.Type.ToMetricWindowType(), x.CalculationPeriod)).ToArray());
        }
    }
}
