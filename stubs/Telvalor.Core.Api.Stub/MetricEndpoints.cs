// Part of the PIMS server stand-in: the endpoints of the data and metric services (uploaded values, current values,
// metrics and their history, validation and graph, splitters, recalculation tasks), answered from what calls stored.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Telvalor.Core.Api.Contracts.Data.Post;
using Telvalor.Core.Api.Contracts.Metric;
using Telvalor.Core.Api.Contracts.Metric.Get;
using Telvalor.Core.Api.Contracts.Metric.Post;
using Telvalor.Core.Api.Contracts.Variable;

namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapMetricEndpoints(this WebApplication app)
    {
        const string values = "value", tasks = "recalculation";

        IEnumerable<UploadDataValue> Values(Store store, string objectName, string variableName) => store.All(values)
            .Select(x => x.Deserialize<UploadDataValue>(StubApp.Json)!)
            .Where(x => x.ObjectName == objectName && x.VariableName == variableName);

        MetricSourceDto[] Sources(JsonObject? metric) => metric?["sources"]?.Deserialize<MetricSourceDto[]>(StubApp.Json) ?? [];

        // The stored metrics that use the metric or the object's variable (`object.variable`) named.
        string[] Children(Store store, string name) => store.All("metric")
            .Where(m => Sources(m).Any(s => name == (s.SourceObjectType == MetricSourceObjectTypeDto.Metric
                ? s.ObjectName
                : s.ObjectName + "." + s.VariableName)))
            .Select(m => (string)m["name"]!)
            .ToArray();

        // The metrics from the metric back to itself when following the metric sources leads back to it, else null.
        string[]? Cycle(Store store, string target, IEnumerable<MetricSourceDto> sources, string[] path)
        {
            foreach (var source in sources.Where(s => s.SourceObjectType == MetricSourceObjectTypeDto.Metric))
            {
                var cycle = source.ObjectName == target ? path
                    : path.Contains(source.ObjectName) ? null
                    : Cycle(store, target, Sources(store.Get("metric", source.ObjectName)), [.. path, source.ObjectName]);
                if (cycle is not null)
                {
                    return cycle;
                }
            }
            return null;
        }

        MetricReCalculationTaskDto? StoredTask(Store store, Guid id) => store.Get(tasks, id.ToString())?.Deserialize<MetricReCalculationTaskDto>(StubApp.Json);

        app.MapPost("uploadData", (Store store, [FromBody] UploadDataRequest request) =>
        {
            foreach (var value in request.Values)
            {
                store.Put(values, $"{value.ObjectName}.{value.VariableName}@{value.TimestampUtc:O}", value);
            }
        });
        app.MapPost("get-variables", (Store store, [FromBody] GetVariablesRequest request) =>
            new GetVariablesResponse(request.Variables.Select(v =>
                Values(store, v.ObjectName, v.VariableName).MaxBy(x => x.TimestampUtc) is { } latest
                    ? new VariableValueDto(v.ObjectName, v.VariableName, latest.Value, latest.TimestampUtc)
                    : new VariableValueDto(v.ObjectName, v.VariableName, null, null)).ToArray()));

        app.MapCrud("metric");
        app.MapPost("metric/values", (Store store, [FromBody] GetMetricValuesRequest request) =>
            new GetMetricValuesResponse(request.Windows
                .SelectMany(w => Values(store, request.Name, w.ToString())
                    .Where(x => x.TimestampUtc >= request.FromUtc && x.TimestampUtc < request.ToUtc)
                    .OrderBy(x => x.TimestampUtc)
                    .Select(x => new MetricWindowValueDto(w, x.TimestampUtc, x.Value)))
                .ToArray()));
        app.MapPost("metric/validate-metric", (Store store, [FromBody] ValidateMetricRequest request) =>
        {
            if (string.IsNullOrWhiteSpace(request.Function))
            {
                return new ValidateMetricResponse(false, "The function of the metric is blank.", false, []);
            }
            var cycle = request.NeedCheckDependencies ? Cycle(store, request.MetricName, request.Sources, [request.MetricName]) : null;
            return new ValidateMetricResponse(true, null, cycle is not null, cycle ?? []);
        });
        app.MapGet("metric-graph/{name}/children", (Store store, string name) => new GetChildrenMetricsResponse(Children(store, name)));
        app.MapGet("metric-graph/{name}", (Store store, string name) =>
        {
            var graph = new Dictionary<string, IReadOnlyCollection<string>>();
            var pending = new Queue<string>([name]);
            while (pending.TryDequeue(out var node))
            {
                if (!graph.ContainsKey(node))
                {
                    var children = Children(store, node);
                    graph[node] = children;
                    children.ToList().ForEach(pending.Enqueue);
                }
            }
            return new GetGraphForMetricResponse(graph);
        });

        app.MapPost("metric/recalculate", (Store store, HttpContext http, [FromBody] ReCalculateMetricsRequest request) =>
        {
            var now = DateTime.UtcNow;
            var task = new MetricReCalculationTaskDto(Guid.NewGuid(), request.Comment, now, now, request.Reason,
                ReCalculationTaskStatusDto.Pending, request.TaskType, request.FromUtc, request.ToUtc, http.UserName(), http.UserName(),
                request.Metrics.Select((m, i) => new MetricRecalculationModelDto(m, i, MetricReCalculationStatusDto.Pending)).ToArray());
            store.Put(tasks, task.Id.ToString(), task);
            return new RecalculateMetricResponse(task);
        });
        app.MapGet("metric/recalculation-tasks", (Store store) => new GetMetricRecalculationTasksResponse(store.All(tasks)
            .Select(x => x.Deserialize<MetricReCalculationTaskDto>(StubApp.Json)!)
            .OrderBy(x => x.Created)
            .Select(x => new MetricRecalculationItemDto(x.Id, x.TaskType, x.Reason, x.Status, x.Comment, x.Created, x.Updated))
            .ToArray()));
        app.MapGet("metric/recalculation-tasks/{id:guid}", (Store store, Guid id) => StoredTask(store, id) is { } task
            ? Results.Json(new GetMetricRecalculationTaskResponse(task), StubApp.Json)
            : Results.NotFound());
        app.MapPost("metric/recalculation-tasks/{id:guid}/stop", (Store store, HttpContext http, Guid id) =>
        {
            if (StoredTask(store, id) is not { } task)
            {
                return Results.NotFound();
            }
            var stopped = task with
            {
                Status = ReCalculationTaskStatusDto.Stopped, Updated = DateTime.UtcNow, UpdatedBy = http.UserName(),
                Metrics = task.Metrics.Select(m => m with { Status = MetricReCalculationStatusDto.Stopped }).ToArray()
            };
            store.Put(tasks, id.ToString(), stopped);
            return Results.Ok();
        });

        // The splitter answers the source interval its requests carry as its interval.
        app.MapCrud("splitter", onCreate: (body, _) => body["interval"] = body["sourceInterval"]?.DeepClone(),
            onUpdate: (_, body) => body["interval"] = body["sourceInterval"]?.DeepClone());
    }
}
