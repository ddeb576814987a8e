/*
 * Three task kinds, numbered 0 to 2 in declaration order.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public enum TaskType
{
    Recalculating,
    Deleting,
    NoChanges
}
