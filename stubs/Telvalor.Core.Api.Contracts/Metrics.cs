// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it): data upload,
// current values, metrics (sources, windows, history, validation, graph), splitters and recalculation tasks.
using Telvalor.Core.Api.Contracts.Metric;
using Telvalor.Core.Api.Contracts.Techno;

namespace Telvalor.Core.Api.Contracts.Data.Post
{
    public record UploadDataValue(string ObjectName, string VariableName, DateTime TimestampUtc, double Value);

    public record UploadDataRequest(string Source, bool ApplyHandlers, UploadDataValue[] Values);
}

namespace Telvalor.Core.Api.Contracts.Variable
{
    public record VariableDescription(string ObjectName, string VariableName);

    public record GetVariablesRequest(VariableDescription[] Variables);

    public record VariableValueDto(string ObjectName, string VariableName, double? Value, DateTime? TimestampUtc);

    public record GetVariablesResponse(VariableValueDto[] Variables);
}

namespace Telvalor.Core.Api.Contracts.Metric
{
    public enum MetricSourceObjectTypeDto { Object, Metric }

    public enum MetricWindowTypeDto
    {
        Minute, FiveMinute, Hour, Day, Week, Month, Quarter, Year,
        ScheduleShift, ScheduleDay, ScheduleWeek, ScheduleMonth, ScheduleYear
    }

    public record MetricSourceDto(
        MetricSourceObjectTypeDto SourceObjectType,
        string ObjectName,
        string VariableName,
        string ScriptVariableAlias);

    public record MetricWindowDto(MetricWindowTypeDto Type, TimeSpan CalculationPeriod);

    public record MetricAstronomicalWindowsConfigDto(TimeSpan Offset, MetricWindowDto[] Windows);

    public record MetricTechnicalWindowsConfigDto(string ScheduleName, MetricWindowDto[] Windows);

    public enum ReCalculationReasonDto { ConfigurationHasChanged, ScheduleHasChanged, ManualRecalculation, VariableValueDeleted }

    public enum MetricReCalculationStatusDto { Completed, Pending, Executing, Faulted, CancelledByTimeout, Stopped }

    public enum ReCalculationTaskTypeDto { Recalculating, Deleting, NoChanges }

    public enum ReCalculationTaskStatusDto { Running, Completed, Faulted, Stopped, Paused, Pending, CancelledByTimeout }

    public record MetricRecalculationModelDto(string MetricName, int RecalculationOrder, MetricReCalculationStatusDto Status);

    public record MetricReCalculationTaskDto(
        Guid Id,
        string Comment,
        DateTime Created,
        DateTime Updated,
        ReCalculationReasonDto Reason,
        ReCalculationTaskStatusDto Status,
        ReCalculationTaskTypeDto TaskType,
        DateTime FromUtc,
        DateTime ToUtc,
        string CreatedBy,
        string UpdatedBy,
        MetricRecalculationModelDto[] Metrics);

    public record MetricRecalculationItemDto(
        Guid Id,
        ReCalculationTaskTypeDto TaskType,
        ReCalculationReasonDto Reason,
        ReCalculationTaskStatusDto Status,
        string Comment,
        DateTime Created,
        DateTime Updated);
}

namespace Telvalor.Core.Api.Contracts.Metric.Get
{
    public record GetMetricResponse(
        string Name,
        string DisplayName,
        string Description,
        AttributeValueDto[] Attributes,
        bool IsEnabled,
        string Function,
        MetricSourceDto[] Sources,
        MetricAstronomicalWindowsConfigDto? AstronomicalWindowsConfig,
        MetricTechnicalWindowsConfigDto? TechnicalWindowsConfig,
        DateTime? HistoryFromUtc,
        DateTime? HistoryToUtc,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);

    public record GetMetricValuesRequest(string Name, MetricWindowTypeDto[] Windows, DateTime FromUtc, DateTime ToUtc);

    public record MetricWindowValueDto(MetricWindowTypeDto Window, DateTime WindowStartUtc, double Value);

    public record GetMetricValuesResponse(MetricWindowValueDto[] Values);

    public record GetChildrenMetricsResponse(string[] Children);

    public record GetGraphForMetricResponse(IReadOnlyDictionary<string, IReadOnlyCollection<string>> Graph);

    public record GetMetricRecalculationTaskResponse(MetricReCalculationTaskDto RecalculationTask);

    public record GetMetricRecalculationTasksResponse(MetricRecalculationItemDto[] Tasks);
}

namespace Telvalor.Core.Api.Contracts.Metric.Post
{
    public record CreateMetricRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        bool IsEnabled,
        string Function,
        MetricAstronomicalWindowsConfigDto? AstronomicalWindowsConfig,
        MetricTechnicalWindowsConfigDto? TechnicalWindowsConfig,
        MetricSourceDto[] Sources);

    public record CreateMetricResponse(
        string Name,
        string DisplayName,
        string Description,
        AttributeValueDto[] Attributes,
        bool IsEnabled,
        string Function,
        MetricSourceDto[] Sources,
        MetricAstronomicalWindowsConfigDto? AstronomicalWindowsConfig,
        MetricTechnicalWindowsConfigDto? TechnicalWindowsConfig,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);

    public record ValidateMetricRequest(string MetricName, MetricSourceDto[] Sources, string Function, bool NeedCheckDependencies);

    public record ValidateMetricResponse(
        bool IsSuccessful,
        string? Error,
        bool HasCircularDependency,
        IReadOnlyCollection<string> MetricsWithCircularDependency);

    public record ReCalculateMetricsRequest(
        IReadOnlyCollection<string> Metrics,
        ReCalculationReasonDto Reason,
        ReCalculationTaskTypeDto TaskType,
        DateTime FromUtc,
        DateTime ToUtc,
        string Comment,
        TimeSpan Timeout);

    public record RecalculateMetricResponse(MetricReCalculationTaskDto RecalculationTask);

    public record StopRecalculatingTaskRequest(Guid TaskId);
}

namespace Telvalor.Core.Api.Contracts.Metric.Put
{
    public record UpdateMetricRecalculationModel(bool Recalculate, DateTime? FromUtc, DateTime? ToUtc);

    public record UpdateMetricRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        bool IsEnabled,
        string Function,
        MetricAstronomicalWindowsConfigDto? AstronomicalWindowsConfig,
        MetricTechnicalWindowsConfigDto? TechnicalWindowsConfig,
        MetricSourceDto[] Sources,
        UpdateMetricRecalculationModel RecalculationBehavior);
}

namespace Telvalor.Core.Api.Contracts.Splitter
{
    public enum SplitterAlgorithmDirectionDto { Forward, Backward }

    public enum SplitterSourcePeriodTypeDto { Interval, ScheduleWindow }

    public record SplitterAlgorithmWindowDto(MetricWindowTypeDto WindowType, double Divisor);
}

namespace Telvalor.Core.Api.Contracts.Splitter.Get
{
    public record GetSplitterResponse(
        string Name,
        string DisplayName,
        string Description,
        bool IsEnabled,
        MetricSourceDto Source,
        AttributeValueDto[] Attributes,
        SplitterAlgorithmWindowDto[] Windows,
        SplitterAlgorithmDirectionDto Direction,
        SplitterSourcePeriodTypeDto SourcePeriodType,
        TimeSpan? Interval,
        MetricWindowTypeDto TechnicalWindow,
        string ScheduleName,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Splitter.Post
{
    public record CreateSplitterRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        MetricSourceDto Source,
        SplitterAlgorithmDirectionDto Direction,
        SplitterSourcePeriodTypeDto SourcePeriodType,
        TimeSpan SourceInterval,
        MetricWindowTypeDto TechnicalWindow,
        string ScheduleName,
        IReadOnlyCollection<SplitterAlgorithmWindowDto> Windows,
        bool IsEnabled);

    public record CreateSplitterResponse(
        string Name,
        string DisplayName,
        string Description,
        bool IsEnabled,
        MetricSourceDto Source,
        AttributeValueDto[] Attributes,
        SplitterAlgorithmWindowDto[] Windows,
        SplitterAlgorithmDirectionDto Direction,
        SplitterSourcePeriodTypeDto SourcePeriodType,
        TimeSpan? Interval,
        MetricWindowTypeDto TechnicalWindow,
        string ScheduleName,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAtUtc,
        DateTime UpdatedAtUtc);
}

namespace Telvalor.Core.Api.Contracts.Splitter.Put
{
    public record UpdateSplitterRecalculationModel(bool Recalculate, DateTime? FromUtc, DateTime? ToUtc);

    public record UpdateSplitterRequest(
        string Name,
        string DisplayName,
        string Description,
        Dictionary<string, string> Attributes,
        MetricSourceDto Source,
        SplitterAlgorithmDirectionDto Direction,
        SplitterSourcePeriodTypeDto SourcePeriodType,
        TimeSpan SourceInterval,
        MetricWindowTypeDto TechnicalWindow,
        string ScheduleName,
        IReadOnlyCollection<SplitterAlgorithmWindowDto> Windows,
        bool IsEnabled,
        UpdateSplitterRecalculationModel RecalculationBehavior);
}
