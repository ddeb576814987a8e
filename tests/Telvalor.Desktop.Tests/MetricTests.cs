/*
 * Drives the metric, splitter and recalculation client services against an in-process test server,
 * and checks the pure enum mapping and window classification helpers without one. Each server test
 * starts its own server, signs in with the default account (reported back as "admin" in CreatedBy
 * and UpdatedBy) and reaches a service through server.Get. Small builders create metric sources
 * and definitions, so each test states only the name, function and sources it cares about.
 * AssertBothWays compares each model enum with its contract counterpart by value name in both
 * directions.
 */
using Telvalor.Core.Api.Contracts.Data.Post;
using Telvalor.Core.Api.Contracts.Metric.Put;
using Telvalor.Core.Api.Contracts.Splitter.Put;
using Telvalor.Core.Api.Contracts.Variable;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Data;
using Telvalor.Desktop.Services.Metric;
using Telvalor.Desktop.Services.Metric.Recalculation;
using Telvalor.Desktop.Services.Splitter;
using Telvalor.Desktop.Services.Variable;
using Dto = Telvalor.Core.Api.Contracts.Metric;
using SplitterDto = Telvalor.Core.Api.Contracts.Splitter;

namespace Telvalor.Desktop.Tests;

public class MetricTests
{
    /// <summary>
    /// Fixed UTC base instant. Every timestamp in these tests is an offset from it, so expected
    /// values can be computed exactly.
    /// </summary>
    private static readonly DateTime From = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Source that reads another metric. The variable part is empty, and the last argument is the
    /// lowercased name, which is the identifier the functions use, as in "flow2 * 2" for Flow2.
    /// </summary>
    private static MetricSource Uses(string metric) => new(MetricSourceObjectType.Metric, metric, string.Empty, metric.ToLower());

    /// <summary>
    /// Source that reads an object's variable. The function refers to it by the lowercased variable
    /// name, so Pump1.Flow appears as "flow".
    /// </summary>
    private static MetricSource Uses(string objectName, string variable) => new(MetricSourceObjectType.Object, objectName, variable, variable.ToLower());

    /// <summary>
    /// Enabled metric whose display name equals its name, with no attributes and every other field
    /// empty or default. Tests add what they need with a with-expression.
    /// </summary>
    private static MetricDefinition Metric(string name, string function, params MetricSource[] sources) =>
        new(name, name, string.Empty, [], true, function, sources, null!, null!, default, default, string.Empty, string.Empty, default, default);

    /// <summary>
    /// Every server test needs a signed-in session. The default sign-in is the account later seen
    /// as "admin" in CreatedBy and UpdatedBy.
    /// </summary>
    private static async Task<TestServer> StartAsync()
    {
        var server = await TestServer.StartAsync();
        await server.SignInAsync();
        return server;
    }

    [Fact]
    public async Task Uploaded_values_are_read_back_as_the_latest_value_of_each_variable_and_uploading_needs_write_data()
    {
        await using var server = await StartAsync();
        var data = server.Get<IDataService>();

        // Pump1.Flow gets three values uploaded out of time order: 1 at +0, 2 at +5 min and 3 at
        // +1 min. A null result is the success case here.
        Assert.Null(await data.UploadData(
        [
            new("Pump1", "Flow", From, 1), new("Pump1", "Flow", From.AddMinutes(5), 2), new("Pump1", "Flow", From.AddMinutes(1), 3),
            new("Well1", "Level", From, 7)
        ], true));
        var response = await server.Get<IVariableService>().GetVariables([new("Pump1", "Flow"), new("Well1", "Level")]);

        // The latest value is chosen by timestamp, not by upload order, so Flow reads 2 (at +5
        // min) rather than 3, the last value sent.
        Assert.Equal(new (string, string, double?, DateTime?)[] { ("Pump1", "Flow", 2, From.AddMinutes(5)), ("Well1", "Level", 7, From) },
            response!.Variables.Select(x => (x.ObjectName, x.VariableName, x.Value, x.TimestampUtc)));
        // Signing in as reader on the same server keeps the same service object, and the upload
        // must now be refused with UnauthorizedAccessException.
        await server.SignInAsync("reader", "reader");
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => data.UploadData([new("Pump1", "Flow", From, 4)], true));
    }

    [Fact]
    public async Task Metric_is_created_with_sources_and_windows_read_updated_and_deleted()
    {
        await using var server = await StartAsync();
        var metrics = server.Get<IMetricService>();
        // The definition covers every stored part: one attribute, astronomical windows shifted by
        // three hours, and a technical window tied to the schedule named Shifts.
        var definition = Metric("Efficiency", "flow / 2", Uses("Pump1", "Flow")) with
        {
            Attributes = [new AttributeDefinition("Unit", "Unit", "m3", string.Empty, string.Empty)],
            AstronomicalWindowsConfig = new(TimeSpan.FromHours(3),
                [new(MetricWindowType.Hour, TimeSpan.FromHours(1)), new(MetricWindowType.Day, TimeSpan.FromDays(1))]),
            TechnicalWindowsConfig = new("Shifts", [new(MetricWindowType.ScheduleShift, TimeSpan.FromHours(8))])
        };

        var created = await metrics.CreateAsync(definition);
        var read = await metrics.GetAsync("Efficiency", CancellationToken.None);

        Assert.Equal("admin", created.CreatedBy);
        Assert.Equal(("flow / 2", true, "m3"), (read.Function, read.IsEnabled, Assert.Single(read.Attributes).Value));
        // Sources and window lists must round-trip by value, since the collections are compared
        // element by element.
        Assert.Equal(definition.Sources, read.Sources);
        Assert.Equal(TimeSpan.FromHours(3), read.AstronomicalWindowsConfig.Offset);
        Assert.Equal(definition.AstronomicalWindowsConfig.Windows, read.AstronomicalWindowsConfig.Windows);
        Assert.Equal("Shifts", read.TechnicalWindowsConfig.ScheduleName);
        Assert.Equal(definition.TechnicalWindowsConfig.Windows, read.TechnicalWindowsConfig.Windows);

        // The new source list must replace the old one rather than extend it, as the
        // single-element check after the read-back shows.
        var result = await metrics.UpdateAsync(read with { Function = "flow * 2", IsEnabled = false, Sources = [Uses("Well1", "Level")] },
            new UpdateMetricRecalculationModel(true, From, null));
        var updated = await metrics.GetAsync("Efficiency", CancellationToken.None);

        Assert.Equal("admin", result.UpdatedBy);
        Assert.Equal(("flow * 2", false), (updated.Function, updated.IsEnabled));
        Assert.Equal(new[] { Uses("Well1", "Level") }, updated.Sources);

        await metrics.DeleteAsync("Efficiency");
        // A deleted metric reads back as null rather than throwing.
        Assert.Null(await metrics.GetAsync("Efficiency", CancellationToken.None));
    }

    [Fact]
    public async Task Metric_history_maps_each_window_and_gives_the_factory_time_for_all_windows_but_minute_five_minutes_and_hour()
    {
        await using var server = await StartAsync();
        MetricWindowType[] windows =
            [MetricWindowType.Minute, MetricWindowType.FiveMinute, MetricWindowType.Hour, MetricWindowType.Day];
        // One value per window: window i is uploaded on object Efficiency as a variable named
        // after the window type, stamped From + i hours, with value i. An extra Hour value of 99
        // sits exactly at the query's upper bound.
        await server.Get<IDataService>().UploadData(
            [.. windows.Select((w, i) => new UploadDataValue("Efficiency", w.ToString(), From.AddHours(i), i)), new("Efficiency", "Hour", From.AddDays(1), 99)],
            false);

        // The 5 is the factory offset in hours, as the offset check below confirms. History is
        // asked for all four windows between From and From + 1 day.
        var history = await server.Get<IMetricService>().GetHistoryAsync("Efficiency", 5, windows, From, From.AddDays(1));

        // Each row keeps its UTC start with zero offset and its local conversion. Only the Day row
        // (i = 3) carries a factory time, equal to its UTC start plus 5 hours: From + 3 h becomes
        // From + 8 h. The 99 upload at the bound must not appear, so exactly four rows remain.
        Assert.Equal(windows.Select((w, i) => (w, From.AddHours(i), TimeSpan.Zero, From.AddHours(i).ToLocalTime(), i > 2 ? From.AddHours(i + 5) : (DateTime?)null, (double)i)),
            history.Select(x => (x.Type, x.WindowStartUtc.DateTime, x.WindowStartUtc.Offset, x.WindowStartLocal.DateTime, x.WindowStartFactory?.DateTime, x.Value)));
        // The factory time is the same instant shown in UTC+5, so its offset must be exactly five
        // hours.
        Assert.All(history.Where(x => x.WindowStartFactory is not null), x => Assert.Equal(TimeSpan.FromHours(5), x.WindowStartFactory!.Value.Offset));
        // Local times use the machine's own zone rule for each instant, so the check holds in any
        // zone.
        Assert.All(history, x => Assert.Equal(TimeZoneInfo.Local.GetUtcOffset(x.WindowStartUtc), x.WindowStartLocal.Offset));
    }

    [Fact]
    public async Task Metric_validation_refuses_a_blank_function_and_reports_a_cycle_through_another_metric_with_its_metrics()
    {
        await using var server = await StartAsync();
        var metrics = server.Get<IMetricService>();
        // B reads metric A, although A itself is never created. The validation calls below probe
        // the graph with a proposed definition for A.
        await metrics.CreateAsync(Metric("B", "a * 2", Uses("A")));

        // A whitespace-only function must fail to build and must give a non-empty error.
        var blank = await metrics.ValidateMetricAsync("A", [], " ", true);
        // If A reads B, the loop A → B → A closes. The script still builds, but the cycle is
        // reported and its metrics are listed as A then B.
        var cycle = await metrics.ValidateMetricAsync("A", [Uses("B")], "b + 1", true);
        // C reading B adds no path back to C, so the same function builds without a cycle.
        var noCycle = await metrics.ValidateMetricAsync("C", [Uses("B")], "b + 1", true);

        Assert.False(blank.IsScriptBuildSuccessfully);
        Assert.False(string.IsNullOrEmpty(blank.Error));
        Assert.Equal((true, true), (cycle.IsScriptBuildSuccessfully, cycle.HasCircularDependencies));
        Assert.Equal(["A", "B"], cycle.metricsWithDependencies);
        Assert.Equal((true, false), (noCycle.IsScriptBuildSuccessfully, noCycle.HasCircularDependencies));
    }

    [Fact]
    public async Task Metric_dependencies_are_the_metrics_using_a_metric_or_an_objects_variable()
    {
        await using var server = await StartAsync();
        var metrics = server.Get<IMetricService>();
        // Builds a chain: Flow2 reads Pump1.Flow, Flow4 reads Flow2 and Flow8 reads Flow4.
        await metrics.CreateAsync(Metric("Flow2", "flow * 2", Uses("Pump1", "Flow")));
        await metrics.CreateAsync(Metric("Flow4", "flow2 * 2", Uses("Flow2")));
        await metrics.CreateAsync(Metric("Flow8", "flow4 * 2", Uses("Flow4")));

        // The graph from Flow2 maps each reachable metric to the metrics that read it, ending with
        // Flow8 and an empty list.
        var graph = await metrics.GetDependencies("Flow2", CancellationToken.None);

        // Flow2 has a metric reading it. Flow8, the end of the chain, has none.
        Assert.Equal((true, false), (await metrics.HasMetricDependencies("Flow2"), await metrics.HasMetricDependencies("Flow8")));
        // Entries are formatted as key:dependents and sorted, so the check does not depend on
        // dictionary order.
        Assert.Equal(["Flow2:Flow4", "Flow4:Flow8", "Flow8:"], graph.Select(x => $"{x.Key}:{string.Join(",", x.Value)}").Order());
        // Only variables that some metric reads count: Pump1.Flow is read, Pump1.Pressure is read
        // by none.
        Assert.Equal((true, false), (await metrics.HasVariableDependentMetrics("Pump1", "Flow"), await metrics.HasVariableDependentMetrics("Pump1", "Pressure")));
    }

    [Fact]
    public async Task Splitter_is_created_read_updated_and_deleted()
    {
        await using var server = await StartAsync();
        var splitters = server.Get<ISplitterService>();
        // Efficiency is never created in this test, yet creation succeeds, so storing a splitter
        // does not need its source metric to exist.
        var definition = new SplitterDefinition("DailyFlow", "Daily flow", string.Empty, true, Uses("Efficiency"), [],
            [new(MetricWindowType.Hour, 24), new(MetricWindowType.Day, 1)], SplitterAlgorithmDirection.Backward, SplitterSourcePeriodType.Interval,
            TimeSpan.FromDays(1), MetricWindowType.ScheduleShift, "Shifts", string.Empty, string.Empty, default, default);

        var created = await splitters.CreateAsync(definition);
        var read = await splitters.GetAsync("DailyFlow", CancellationToken.None);

        Assert.Equal("admin", created.CreatedBy);
        Assert.Equal((definition.Name, definition.DisplayName, definition.IsEnabled, definition.Source, definition.Direction, definition.SourcePeriodType,
                definition.SourceInterval, definition.TechnicalWindow, definition.ScheduleName),
            (read!.Name, read.DisplayName, read.IsEnabled, read.Source, read.Direction, read.SourcePeriodType, read.SourceInterval, read.TechnicalWindow,
                read.ScheduleName));
        Assert.Equal(definition.Windows, read.Windows);

        // Direction, period type and interval change together. The recalculation model has its
        // flag off and no times.
        await splitters.UpdateAsync(read with { Direction = SplitterAlgorithmDirection.Forward, SourcePeriodType = SplitterSourcePeriodType.ScheduleWindow, SourceInterval = TimeSpan.FromHours(2) },
            new UpdateSplitterRecalculationModel(false, null, null));
        var updated = await splitters.GetAsync("DailyFlow", CancellationToken.None);

        Assert.Equal((SplitterAlgorithmDirection.Forward, SplitterSourcePeriodType.ScheduleWindow, TimeSpan.FromHours(2)),
            (updated!.Direction, updated.SourcePeriodType, updated.SourceInterval));

        await splitters.DeleteAsync("DailyFlow");
        Assert.Null(await splitters.GetAsync("DailyFlow", CancellationToken.None));
    }

    [Fact]
    public async Task Recalculation_tasks_are_created_listed_read_and_stopped_and_an_unknown_task_reads_as_null()
    {
        await using var server = await StartAsync();
        var recalculation = server.Get<IRecalculationService>();
        // The loop makes one task per reason. Task types are reused round-robin via i %
        // types.Length; for example, three types give 0, 1, 2, 0 for four reasons.
        var reasons = Enum.GetValues<RecalculationReason>();
        var types = Enum.GetValues<TaskType>();

        var created = new List<RecalculationDefinition>();
        for (var i = 0; i < reasons.Length; i++)
        {
            created.Add((await recalculation.CreateNewTaskAsync(new CreateRecalculationDefinition(
                ["Flow4", "Flow2"], reasons[i], types[i % types.Length], From, From.AddDays(1), $"task {i}", TimeSpan.Zero)))!);
        }

        // New tasks start Pending, with the requested range and the signed-in account as creator.
        Assert.All(created, x => Assert.Equal((RecalculationTaskStatus.Pending, From, From.AddDays(1), "admin"), (x.Status, x.FromUtc, x.ToUtc, x.CreatedBy)));
        // Metrics are numbered in the order given, so Flow4 gets 0 and Flow2 gets 1, both Pending.
        Assert.All(created, x => Assert.Equal(
            new MetricRecalculationDefinition[] { new("Flow4", 0, MetricRecalculationStatus.Pending), new("Flow2", 1, MetricRecalculationStatus.Pending) },
            x.Metrics));
        Assert.Equal(reasons.Select((r, i) => (r, types[i % types.Length], $"task {i}")), created.Select(x => (x.Reason, x.TaskType, x.Comment)));
        // The task list must come back in creation order, because the sequences are compared
        // position by position.
        Assert.Equal(created.Select(x => (x.Id, x.Reason, x.TaskType, x.Status)),
            (await recalculation.GetTasksAsync()).Select(x => (x.Id, x.Reason, x.TaskType, x.Status)));

        // Stopping the first task must leave the second Pending. Using created[1] assumes there
        // are at least two reasons.
        await recalculation.StopTask(created[0].Id);
        var stopped = await recalculation.GetAsync(created[0].Id);
        var other = await recalculation.GetAsync(created[1].Id);

        Assert.Equal((RecalculationTaskStatus.Stopped, created[0].Reason), (stopped!.Status, stopped.Reason));
        Assert.Equal((RecalculationTaskStatus.Pending, created[1].Reason, created[1].TaskType), (other!.Status, other.Reason, other.TaskType));
        // An unknown id reads as null instead of failing.
        Assert.Null(await recalculation.GetAsync(Guid.NewGuid()));
    }

    [Fact]
    public void Recalculation_mapping_maps_every_value_both_ways()
    {
        // Each pairing checks a model enum against its contract enum in both directions.
        AssertBothWays(Enum.GetValues<RecalculationReason>(), x => x.Map(), Enum.GetValues<Dto.ReCalculationReasonDto>(), x => x.Map());
        AssertBothWays(Enum.GetValues<TaskType>(), x => x.Map(), Enum.GetValues<Dto.ReCalculationTaskTypeDto>(), x => x.Map());
        AssertBothWays(Enum.GetValues<RecalculationTaskStatus>(), x => x.Map(), Enum.GetValues<Dto.ReCalculationTaskStatusDto>(), x => x.Map());
        AssertBothWays(Enum.GetValues<MetricRecalculationStatus>(), x => x.Map(), Enum.GetValues<Dto.MetricReCalculationStatusDto>(), x => x.Map());
    }

    [Fact]
    public void Metric_and_splitter_mapping_maps_every_value_both_ways()
    {
        // None has no contract counterpart, so it is left out of the round trip, and converting it
        // throws ArgumentOutOfRangeException.
        AssertBothWays(Enum.GetValues<MetricWindowType>().Except([MetricWindowType.None]).ToArray(), x => x.ToMetricWindowTypeDto(),
            Enum.GetValues<Dto.MetricWindowTypeDto>(), x => x.ToMetricWindowType());
        Assert.Throws<ArgumentOutOfRangeException>(() => MetricWindowType.None.ToMetricWindowTypeDto());
        AssertBothWays(Enum.GetValues<MetricSourceObjectType>(), x => x.ToMetricSourceObjectTypeDto(),
            Enum.GetValues<Dto.MetricSourceObjectTypeDto>(), x => x.ToMetricSourceObjectType());
        AssertBothWays(Enum.GetValues<SplitterAlgorithmDirection>(), x => x.ToSplitterAlgorithmDirectionDto(),
            Enum.GetValues<SplitterDto.SplitterAlgorithmDirectionDto>(), x => x.ToSplitterAlgorithmDirection());
        AssertBothWays(Enum.GetValues<SplitterSourcePeriodType>(), x => x.ToSplitterSourcePeriodTypeDto(),
            Enum.GetValues<SplitterDto.SplitterSourcePeriodTypeDto>(), x => x.ToSplitterSourcePeriodType());
    }

    [Fact]
    public void Window_types_split_into_astronomical_and_technical_windows()
    {
        // None counts as astronomical and not technical. The schedule-based types are the
        // technical ones, and no type may be both.
        MetricWindowType[] astronomical =
        [
            MetricWindowType.None, MetricWindowType.FiveMinute, MetricWindowType.Hour, MetricWindowType.Day, MetricWindowType.Week,
            MetricWindowType.Month, MetricWindowType.Quarter, MetricWindowType.Year
        ];
        MetricWindowType[] technical =
            [MetricWindowType.ScheduleShift, MetricWindowType.ScheduleDay, MetricWindowType.ScheduleWeek, MetricWindowType.ScheduleMonth, MetricWindowType.ScheduleYear];

        Assert.All(astronomical, x => Assert.True(x.IsAstronomical() && !x.IsTechnical()));
        Assert.All(technical, x => Assert.True(x.IsTechnical() && !x.IsAstronomical()));
    }

    /// <summary>Each value maps to the value of the same name, and every value of the other side maps back.</summary>
    private static void AssertBothWays<TModel, TDto>(TModel[] models, Func<TModel, TDto> toDto, TDto[] dtos, Func<TDto, TModel> toModel)
        where TModel : struct, Enum where TDto : struct, Enum
    {
        // Mapping model to contract keeps each value's name; for example, Hour becomes the
        // contract's Hour.
        Assert.Equal(models.Select(x => x.ToString()), models.Select(x => toDto(x).ToString()));
        // Every contract value maps back to the model value with the same name.
        Assert.Equal(dtos.Select(x => x.ToString()), dtos.Select(x => toModel(x).ToString()));
        // Equal counts, together with the two name-preserving maps above, mean neither enum has a
        // value the other lacks.
        Assert.Equal(models.Length, dtos.Length);
    }
}
