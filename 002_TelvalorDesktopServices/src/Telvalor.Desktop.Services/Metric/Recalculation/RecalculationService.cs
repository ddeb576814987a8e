/*
 * Calls the metric recalculation endpoints of the HTTP API to create, read, list and stop
 * recalculation tasks. Each public method first checks the user's read or write metric role, then
 * builds a URL under the service base URL and maps the response contract into desktop models. Any
 * failure after the role check is logged and turned into a fallback result: null, an empty array,
 * or nothing.
 */
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Metric.Get;
using Telvalor.Core.Api.Contracts.Metric.Post;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using Flurl;

namespace Telvalor.Desktop.Services.Metric.Recalculation;

public class RecalculationService : IRecalculationService
{
    /// <summary>
    /// Path segment that every request URL in this class starts with, right after the service base
    /// URL.
    /// </summary>
    private const string Endpoint = "metric";
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<MetricService> _logger;

    public RecalculationService(IHttpService service, IUserRoles userRoles, ILogger<MetricService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<RecalculationDefinition?> CreateNewTaskAsync(CreateRecalculationDefinition definition)
    {
        // The role check sits outside the try block, so UnauthorizedAccessException reaches the
        // caller instead of being logged and turned into null.
        if (!_userRoles.WriteMetric.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            var url = _service.Url
                .AppendPathSegments(Endpoint, "recalculate");

            // Reason and TaskType are converted with Map into the request contract's types; the
            // other fields pass through unchanged.
            var request = new ReCalculateMetricsRequest(definition.Metrics, definition.Reason.Map(),
                definition.TaskType.Map(), definition.FromUtc, definition.ToUtc, definition.Comment, definition.Timeout);

            var response = await _service.PostAsync<ReCalculateMetricsRequest, RecalculateMetricResponse>(url, request);

            return response.RecalculationTask.Map();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to create recalculation task");
            // Null tells the caller that creation failed for any reason, whether network, server
            // or mapping.
            return null;
        }
    }

    public async Task<RecalculationDefinition?> GetAsync(Guid taskId)
    {
        if (!_userRoles.ReadMetric.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            // For example, this gives base URL plus metric/recalculation-tasks/{taskId}.
            var url = _service.Url
                .AppendPathSegments(Endpoint, "recalculation-tasks", taskId);

            var response = await _service.GetAsync<GetMetricRecalculationTaskResponse>(url);

            return response.RecalculationTask.Map();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get recalculation task");

            return null;
        }
    }

    public async Task<RecalculationItem[]> GetTasksAsync()
    {
        if (!_userRoles.ReadMetric.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            var url = _service.Url
                .AppendPathSegments(Endpoint, "recalculation-tasks");

            var response = await _service.GetAsync<GetMetricRecalculationTasksResponse>(url);

            return response.Tasks.Select(x => x.Map()).ToArray();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get recalculation tasks");

            // An empty array, not null, so callers can enumerate the result without a null check
            // even when the request failed.
            return Array.Empty<RecalculationItem>();
        }
    }

    public async Task StopTask(Guid taskId)
    {
        if (!_userRoles.WriteMetric.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            // The task id goes both in the path (metric/recalculation-tasks/{taskId}/stop) and in
            // the request body.
            var url = _service.Url
                .AppendPathSegments(Endpoint, "recalculation-tasks", taskId, "stop");

            var request = new StopRecalculatingTaskRequest(taskId);

            await _service.PostWithoutResponseAsync(url, request);
        }
        catch (Exception e)
        {
            // The exception is swallowed, so a caller that awaits StopTask cannot tell whether the
            // stop succeeded.
            _logger.LogError(e, "Unable to stop recalculation task");
        }
    }
}
