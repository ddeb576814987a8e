namespace Telvalor.Desktop.Services.Metric;

/// <summary>
/// It is the config of the technical window for a given metric.
/// </summary>
public record MetricTechnicalWindowsConfig(
    string ScheduleName,
    IReadOnlyCollection<MetricWindow> Windows
);
