namespace Telvalor.Desktop.Services.Metric;

/// <summary>
/// Result of the metric validation result.
/// </summary>
/// <param name="IsScriptBuildSuccessfully">This flag is true if the user script has been build successfully; otherwise is false.</param>
/// <param name="Error">Description of the error during building.</param>
/// <param name="HasCircularDependencies">This flag is true if the user metric has circular dependencies.</param>
/// <param name="metricsWithDependencies">List of metrics with circular dependencies, if HasCircularDependencies is true.</param>
public record MetricValidationResult (
    bool IsScriptBuildSuccessfully,
    string Error,
    bool HasCircularDependencies,
    IReadOnlyCollection<string> metricsWithDependencies
);
