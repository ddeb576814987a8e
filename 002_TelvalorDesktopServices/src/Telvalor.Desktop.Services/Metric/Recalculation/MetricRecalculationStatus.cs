/*
 * Lists six states that a metric recalculation reports, including cancellation by timeout.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public enum MetricRecalculationStatus
{
    Completed,
    Pending,
    Executing,
    Faulted,
    CancelledByTimeout,
    Stopped
}
