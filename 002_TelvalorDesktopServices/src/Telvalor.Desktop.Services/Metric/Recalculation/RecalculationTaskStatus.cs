/*
 * Lists seven recalculation task states; unlike MetricRecalculationStatus, this includes Paused.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public enum RecalculationTaskStatus
{
    Running,
    Completed,
    Faulted,
    Stopped,
    Paused,
    Pending,
    CancelledByTimeout
}
