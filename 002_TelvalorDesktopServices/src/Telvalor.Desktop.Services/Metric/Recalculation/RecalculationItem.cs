/*
 * A lighter summary of a recalculation task, with no metrics and no time range.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public record RecalculationItem(
    Guid Id,
    TaskType TaskType,
    RecalculationReason Reason,
    RecalculationTaskStatus Status,
    string Comment,
    DateTime Created,
    DateTime Updated);
