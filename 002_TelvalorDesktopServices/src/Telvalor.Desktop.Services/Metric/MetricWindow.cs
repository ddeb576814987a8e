namespace Telvalor.Desktop.Services.Metric;

/// <summary>
/// It describes the desired window.
/// </summary>
/// <param name="Type">It is the type of window.</param>
/// <param name="CalculationPeriod">It is the period for querying the data in the window.</param>
public record MetricWindow (
    MetricWindowType Type,
    TimeSpan CalculationPeriod);
