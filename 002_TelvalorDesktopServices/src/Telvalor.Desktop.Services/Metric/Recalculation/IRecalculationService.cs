/*
 * Declares recalculation task calls keyed by Guid: creating and getting return nullable
 * definitions, listing returns an array.
 */
namespace Telvalor.Desktop.Services.Metric.Recalculation;

public interface IRecalculationService
{
    Task<RecalculationDefinition?> CreateNewTaskAsync(CreateRecalculationDefinition definition);

    Task<RecalculationDefinition?> GetAsync(Guid taskId);

    Task<RecalculationItem[]> GetTasksAsync();

    Task StopTask(Guid taskId);
}
