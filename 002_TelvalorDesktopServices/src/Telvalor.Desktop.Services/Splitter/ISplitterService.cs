/*
 * Describes a splitter's stored configuration and the asynchronous operations for reading,
 * creating, updating and deleting one by name. SplitterDefinition carries the metric source,
 * attributes, windows, direction, source period and schedule alongside audit fields, and
 * implements IDefinition.
 */
using System;
using System.Collections.Generic;
using Telvalor.Core.Api.Contracts.Splitter.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Metric;

namespace Telvalor.Desktop.Services.Splitter;

public record SplitterAlgorithmWindow(
    MetricWindowType WindowType,
    double Divisor
);

public record SplitterDefinition(
    string Name,
    string DisplayName,
    string Description,
    bool IsEnabled,
    MetricSource Source,
    AttributeDefinition[] Attributes,
    IReadOnlyList<SplitterAlgorithmWindow> Windows,
    SplitterAlgorithmDirection Direction,
    SplitterSourcePeriodType SourcePeriodType,
    TimeSpan SourceInterval,
    MetricWindowType TechnicalWindow,
    string ScheduleName,
    string CreatedBy,
    string UpdatedBy,
    DateTime CreatedAt,
    DateTime UpdatedAt
    ) : IDefinition;

public interface ISplitterService
{
    Task<SplitterDefinition?> GetAsync(string name, CancellationToken cancellationToken);

    Task DeleteAsync(string name);

    Task<SplitterDefinition> CreateAsync(SplitterDefinition definition);

    /// <summary>
    /// Updating takes a recalculation setting alongside the definition and returns an UpdateResult
    /// rather than the full definition, unlike CreateAsync.
    /// </summary>
    Task<UpdateResult> UpdateAsync(SplitterDefinition definition, UpdateSplitterRecalculationModel recalculationBehavior);
}
