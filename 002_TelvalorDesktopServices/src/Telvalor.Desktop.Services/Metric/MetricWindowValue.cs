namespace Telvalor.Desktop.Services.Metric;

/// <summary>
/// It describes the window value.
/// It's the main model for the chart.
/// </summary>
/// <param name="Type">Type of window.</param>
/// <param name="WindowStartLocal">Window start date time with the local kind.</param>
/// <param name="WindowStartUtc">Window start date time with the UTC kind.</param>
/// <param name="WindowStartFactory">
/// Window start in the factory time.
/// Filled if Type is an astronomical.
/// </param>
/// <param name="Value">Value of the metric in the given window.</param>
public record MetricWindowValue(
    MetricWindowType Type,
    DateTimeOffset WindowStartLocal,
    DateTimeOffset WindowStartUtc,
    DateTimeOffset? WindowStartFactory,
    double Value);
