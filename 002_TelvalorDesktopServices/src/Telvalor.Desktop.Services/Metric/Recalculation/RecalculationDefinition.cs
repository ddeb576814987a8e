/*
 * Immutable records that describe one recalculation task in full: its reason, status, type, UTC
 * time range, authors and the ordered per-metric statuses.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public record RecalculationDefinition(
    Guid Id,
    string Comment,
    DateTime Created,
    DateTime Updated,
    RecalculationReason Reason,
    RecalculationTaskStatus Status,
    TaskType TaskType,
    DateTime FromUtc,
    DateTime ToUtc,
    string CreatedBy,
    string UpdatedBy,
    MetricRecalculationDefinition[] Metrics);

public record MetricRecalculationDefinition(
    string MetricName,
    int Order,
    MetricRecalculationStatus Status);
