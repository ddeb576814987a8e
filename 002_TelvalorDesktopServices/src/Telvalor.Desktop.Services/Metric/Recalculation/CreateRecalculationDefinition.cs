namespace Telvalor.Desktop.Services.Metric.Recalculation;

/// <summary>
/// It is the model which is required create the new recalculation.
/// </summary>
/// <param name="Metrics">Metrics for which you need to recalculate the data.</param>
/// <param name="Reason">
/// Reason for starting the recalculation.
/// </param>
/// <param name="TaskType">
/// Type of recalculation.
/// </param>
/// <param name="FromUtc">
/// Start UTC date and time of the period for which the data will be recalculated.
/// It is a lower inclusive limit.
/// </param>
/// <param name="ToUtc">
/// End UTC date and time of the period for which the data will be recalculated.
/// It is an upper exclusive limit.
/// </param>
/// <param name="Comment">
/// Any comment. It'll be stored on the back-end services.
/// It can be transformed on null if you don't want to see the some comment.
/// </param>
/// <param name="Timeout">
/// Timeout of the recalculation. If it's gone the Recalculation Worker will stop the recalculation.
/// If it's <see cref="TimeSpan.Zero"/> the timeout will be calculated by the Recalculation Worker.
/// </param>
public record CreateRecalculationDefinition(
    HashSet<string> Metrics,
    RecalculationReason Reason,
    TaskType TaskType,
    DateTime FromUtc,
    DateTime ToUtc,
    string Comment,
    TimeSpan Timeout
);
