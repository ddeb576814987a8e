/*
 * Translates recalculation data between the API contract types and the desktop service's own
 * records and enums. The four enums are mapped in both directions, while the task and item records
 * are mapped only from contract to local. Every overload is named Map, so the compiler picks one
 * by the receiver's type. The record mappers call the enum overloads for each nested field, and
 * the task mapper calls the per-metric mapper for every entry. Each enum switch lists its members
 * by name and throws ArgumentException for anything else, so a value missing on one side fails at
 * mapping time.
 */
using Contracts = Telvalor.Core.Api.Contracts.Metric;

namespace Telvalor.Desktop.Services.Metric.Recalculation;

public static class RecalculationMapperExtensions
{
    /// <summary>
    /// Matches members by name, so the result does not depend on either enum's underlying numbers.
    /// An unlisted value, such as an integer cast to the enum, falls to the default arm and throws.
    /// </summary>
    public static RecalculationReason Map(this Contracts.ReCalculationReasonDto recalculationReason)
    {
        return recalculationReason switch
        {
            Contracts.ReCalculationReasonDto.ConfigurationHasChanged =>
                RecalculationReason.ConfigurationHasChanged,
            Contracts.ReCalculationReasonDto.ScheduleHasChanged => RecalculationReason.ScheduleHasChanged,
            Contracts.ReCalculationReasonDto.ManualRecalculation => RecalculationReason.ManualRecalculation,
            Contracts.ReCalculationReasonDto.VariableValueDeleted => RecalculationReason.VariableValueDeleted,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// The six per-metric states map one to one, and any other value throws ArgumentException with
    /// no message.
    /// </summary>
    public static MetricRecalculationStatus Map(
        this Contracts.MetricReCalculationStatusDto recalculationStatus)
    {
        return recalculationStatus switch
        {
            Contracts.MetricReCalculationStatusDto.Completed => MetricRecalculationStatus.Completed,
            Contracts.MetricReCalculationStatusDto.Pending => MetricRecalculationStatus.Pending,
            Contracts.MetricReCalculationStatusDto.Executing => MetricRecalculationStatus.Executing,
            Contracts.MetricReCalculationStatusDto.Faulted => MetricRecalculationStatus.Faulted,
            Contracts.MetricReCalculationStatusDto.CancelledByTimeout => MetricRecalculationStatus
                .CancelledByTimeout,
            Contracts.MetricReCalculationStatusDto.Stopped => MetricRecalculationStatus.Stopped,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// Only Recalculating, Deleting and NoChanges are accepted, and an unlisted value throws.
    /// </summary>
    public static TaskType Map(
        this Contracts.ReCalculationTaskTypeDto reCalculationTaskType)
    {
        return reCalculationTaskType switch
        {
            Contracts.ReCalculationTaskTypeDto.Recalculating => TaskType.Recalculating,
            Contracts.ReCalculationTaskTypeDto.Deleting => TaskType.Deleting,
            Contracts.ReCalculationTaskTypeDto.NoChanges => TaskType.NoChanges,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// The task-level status has seven states, including Running and Paused, which the per-metric
    /// status lacks (it has Executing instead); any other value throws.
    /// </summary>
    public static RecalculationTaskStatus Map(
        this Contracts.ReCalculationTaskStatusDto reCalculationTaskStatusDto)
    {
        return reCalculationTaskStatusDto switch
        {
            Contracts.ReCalculationTaskStatusDto.Running => RecalculationTaskStatus.Running,
            Contracts.ReCalculationTaskStatusDto.Completed => RecalculationTaskStatus.Completed,
            Contracts.ReCalculationTaskStatusDto.Faulted => RecalculationTaskStatus.Faulted,
            Contracts.ReCalculationTaskStatusDto.Stopped => RecalculationTaskStatus.Stopped,
            Contracts.ReCalculationTaskStatusDto.Paused => RecalculationTaskStatus.Paused,
            Contracts.ReCalculationTaskStatusDto.Pending => RecalculationTaskStatus.Pending,
            Contracts.ReCalculationTaskStatusDto.CancelledByTimeout => RecalculationTaskStatus
                .CancelledByTimeout,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// The reverse of the contract-to-local reason mapping: both switches must list the same
    /// members, or a round trip throws on the missing one.
    /// </summary>
    public static Contracts.ReCalculationReasonDto Map(this RecalculationReason recalculationReason)
    {
        return recalculationReason switch
        {
            RecalculationReason.ConfigurationHasChanged =>
                Contracts.ReCalculationReasonDto.ConfigurationHasChanged,
            RecalculationReason.ScheduleHasChanged => Contracts.ReCalculationReasonDto.ScheduleHasChanged,
            RecalculationReason.ManualRecalculation => Contracts.ReCalculationReasonDto.ManualRecalculation,
            RecalculationReason.VariableValueDeleted => Contracts.ReCalculationReasonDto.VariableValueDeleted,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// The local task type goes back to the contract type; for example, TaskType.Deleting becomes
    /// ReCalculationTaskTypeDto.Deleting.
    /// </summary>
    public static Contracts.ReCalculationTaskTypeDto Map(
        this TaskType reCalculationTaskType)
    {
        return reCalculationTaskType switch
        {
            TaskType.Recalculating => Contracts.ReCalculationTaskTypeDto.Recalculating,
            TaskType.Deleting => Contracts.ReCalculationTaskTypeDto.Deleting,
            TaskType.NoChanges => Contracts.ReCalculationTaskTypeDto.NoChanges,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// The default arm throws, so a status that only the local enum defines cannot be turned into
    /// the contract value.
    /// </summary>
    public static Contracts.MetricReCalculationStatusDto Map(
        this MetricRecalculationStatus recalculationStatus)
    {
        return recalculationStatus switch
        {
            MetricRecalculationStatus.Completed => Contracts.MetricReCalculationStatusDto.Completed,
            MetricRecalculationStatus.Pending => Contracts.MetricReCalculationStatusDto.Pending,
            MetricRecalculationStatus.Executing => Contracts.MetricReCalculationStatusDto.Executing,
            MetricRecalculationStatus.Faulted => Contracts.MetricReCalculationStatusDto.Faulted,
            MetricRecalculationStatus.CancelledByTimeout => Contracts.MetricReCalculationStatusDto
                .CancelledByTimeout,
            MetricRecalculationStatus.Stopped => Contracts.MetricReCalculationStatusDto.Stopped,
            _ => throw new ArgumentException()
        };
    }

    /// <summary>
    /// The receiver is the local RecalculationTaskStatus, and that type is what selects this
    /// overload.
    /// </summary>
    public static Contracts.ReCalculationTaskStatusDto Map(
        this RecalculationTaskStatus reCalculationTaskStatusDto)
    {
        return reCalculationTaskStatusDto switch
        {
            RecalculationTaskStatus.Running => Contracts.ReCalculationTaskStatusDto.Running,
            RecalculationTaskStatus.Completed => Contracts.ReCalculationTaskStatusDto.Completed,
            RecalculationTaskStatus.Faulted => Contracts.ReCalculationTaskStatusDto.Faulted,
            RecalculationTaskStatus.Stopped => Contracts.ReCalculationTaskStatusDto.Stopped,
            RecalculationTaskStatus.Paused => Contracts.ReCalculationTaskStatusDto.Paused,
            RecalculationTaskStatus.Pending => Contracts.ReCalculationTaskStatusDto.Pending,
            RecalculationTaskStatus.CancelledByTimeout => Contracts.ReCalculationTaskStatusDto
                .CancelledByTimeout,
            _ => throw new ArgumentException()
        };
    }

    public static MetricRecalculationDefinition
        Map(this Contracts.MetricRecalculationModelDto metricRecalculationModel)
    {
        // RecalculationOrder is copied into Order unchanged, and the status goes through the
        // per-metric enum overload, so an unknown status makes the whole call throw.
        return new MetricRecalculationDefinition(
            metricRecalculationModel.MetricName,
            metricRecalculationModel.RecalculationOrder,
            metricRecalculationModel.Status.Map());
    }

    /// <summary>
    /// Created and Updated are converted with ToLocalTime, while FromUtc and ToUtc are copied as
    /// received, so the range stays in UTC. Metrics are mapped in their original order into a new
    /// array. If any one metric has an unknown status, the call throws and no definition is
    /// returned.
    /// </summary>
    public static RecalculationDefinition Map(this Contracts.MetricReCalculationTaskDto dto)
    {
        return new RecalculationDefinition(
            dto.Id,
            dto.Comment,
            dto.Created.ToLocalTime(),
            dto.Updated.ToLocalTime(),
            dto.Reason.Map(),
            dto.Status.Map(),
            dto.TaskType.Map(),
            dto.FromUtc,
            dto.ToUtc,
            dto.CreatedBy,
            dto.UpdatedBy,
            dto.Metrics.Select(x => x.Map()).ToArray());
    }

    /// <summary>
    /// This follows the task mapper on a smaller record: the timestamps become local time, each
    /// enum goes through its overload, and any unlisted enum value throws.
    /// </summary>
    public static RecalculationItem Map(this Contracts.MetricRecalculationItemDto dto)
    {
        return new RecalculationItem(
            dto.Id, dto.TaskType.Map(), dto.Reason.Map(),
            dto.Status.Map(), dto.Comment,
            dto.Created.ToLocalTime(), dto.Updated.ToLocalTime());
    }
}
