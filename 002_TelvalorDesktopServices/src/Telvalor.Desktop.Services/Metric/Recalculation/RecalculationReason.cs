/*
 * Four reasons, numbered 0 to 3 in declaration order.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public enum RecalculationReason
{
    ConfigurationHasChanged,
    ScheduleHasChanged,
    ManualRecalculation,
    VariableValueDeleted
}
