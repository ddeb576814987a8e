/*
 * Exercises the object-model client services (basic objects, templates, scopes, simulators, mnemo
 * schemes and schedules) against an in-process test server, each through create, read, update and
 * delete, and checks the handler merge rule without a server. Every server test starts its own
 * server and signs in before using a service. Builders fill the long record constructors with
 * empty or default values, so each test states only the names, attributes, variables and handlers
 * it checks. The template builder gives every template a Speed variable and a log handler; the
 * basic-object test relies on these when it reads merged handlers back.
 */
using System.Globalization;
using Telvalor.Desktop.Localization;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Basic;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Hierarchy;
using Telvalor.Desktop.Services.MnemoScheme;
using Telvalor.Desktop.Services.Scope;
using Telvalor.Desktop.Services.Simulator;
using Telvalor.Desktop.Services.Template;
using Telvalor.Desktop.Services.Timetables;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Tests;

public class TechnoObjectTests
{
    /// <summary>
    /// Every template carries a Speed variable with a log handler set to level=info and
    /// target=file. Objects built from a template rely on these values.
    /// </summary>
    private static TemplateDefinition Template(string name, params TemplateAttributeDefinition[] attributes) =>
        new(name, name, "base", string.Empty, string.Empty, string.Empty, default, default, attributes,
            [new VariableDefinition("Speed", "Speed", name, "Double", new(), false, true)],
            [new HandlerDefinition("log", "Speed", new() { ["level"] = "info", ["target"] = "file" })]);

    /// <summary>
    /// The state tells the template update what to do with the attribute: Add, Update, HardDelete
    /// or NoChanges.
    /// </summary>
    private static TemplateAttributeDefinition Attribute(string name, string value, TemplateAttributeState state) =>
        new(name, name, value, null, string.Empty, string.Empty, state);

    /// <summary>
    /// Basic object with a Site=North attribute, its own Flow variable and the given handlers. An
    /// empty template name creates it without a template.
    /// </summary>
    private static BasicDefinition Basic(string name, string templateName, HandlerDefinition[] handlers) =>
        new(name, name, string.Empty, templateName, [new AttributeDefinition("Site", "Site", "North", "", "")], [],
            [new VariableDefinition("Flow", "Flow", name, "Double", new(), true, false)], [], [], handlers, [],
            string.Empty, string.Empty, default, default);

    /// <summary>
    /// Schedule with UTC offset 3, the given default flag and shifts, and everything else empty or
    /// default.
    /// </summary>
    private static ScheduleDefinition Schedule(string name, bool isDefault, params ShiftDefinition[] shifts) =>
        new(name, name, string.Empty, default, default, 3, isDefault, false, shifts, [], string.Empty, string.Empty, default, default);

    [Fact]
    public async Task Basic_object_is_created_from_a_template_read_with_merged_handlers_updated_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var basics = server.Get<IBasicService>();
        await server.Get<ITemplateService>().CreateAsync(Template("pump-template", Attribute("Vendor", "Acme", TemplateAttributeState.Add)));

        // The object's own log handler on Speed sets only level=debug, to be merged with the
        // template's handler of the same kind and variable.
        var created = await basics.CreateAsync(Basic("pump-1", "pump-template", [new HandlerDefinition("log", "Speed", new() { ["level"] = "debug" })]));
        var read = await basics.GetAsync("pump-1", CancellationToken.None);

        Assert.Equal("admin", created!.CreatedBy);
        // Template attributes appear in TemplatedAttributes, separate from the object's own Site
        // attribute.
        Assert.Equal(("Vendor", "Acme"), read!.TemplatedAttributes.Select(a => (a.Name, a.Value)).Single());
        // GetAllVariables covers both the template's Speed and the object's own Flow, keyed here
        // by name.
        var variables = read.GetAllVariables().ToDictionary(v => v.Variable.Name);
        var handler = Assert.Single(variables["Speed"].Handlers);
        // In the merged parameters the object's level=debug wins over info, and target=file comes
        // from the template.
        Assert.Equal(new Dictionary<string, string> { ["level"] = "debug", ["target"] = "file" }, handler.HandlerParamValues);
        Assert.Empty(variables["Flow"].Handlers);
        // Creating a second object with the same name returns null and leaves the first unchanged,
        // still bound to its template.
        Assert.Null(await basics.CreateAsync(Basic("pump-1", string.Empty, [])));
        Assert.Equal("pump-template", (await basics.GetAsync("pump-1", CancellationToken.None))!.TemplateName);

        // Attributes are replaced as a whole list, so Site now reads South.
        await basics.UpdateAsync(read with { DisplayName = "Pump 1", Attributes = [new AttributeDefinition("Site", "Site", "South", "", "")] });
        var updated = await basics.GetAsync("pump-1", CancellationToken.None);
        Assert.Equal(("Pump 1", "South"), (updated!.DisplayName, updated.Attributes.Single().Value));

        await basics.DeleteAsync("pump-1");
        Assert.Null(await basics.GetAsync("pump-1", CancellationToken.None));
    }

    [Fact]
    public async Task Scope_is_created_read_with_embedded_variables_updated_given_and_rid_of_a_member_and_deleted()
    {
        // Both the service and the expected value read Translation, so the UI culture is fixed
        // first to make them agree.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var scopes = server.Get<IScopeService>();
        var hierarchy = server.Get<IHierarchyService>();
        // pump-1 is created first so the scope has an existing object to add as a member.
        await server.Get<IBasicService>().CreateAsync(Basic("pump-1", string.Empty, []));

        await scopes.CreateAsync(new ScopeDefinition("area-1", "Area 1", string.Empty, string.Empty, [], [], [], [], [], [], [],
            string.Empty, string.Empty, default, default));
        var read = await scopes.GetAsync("area-1", CancellationToken.None);

        // A scope created with no variables still exposes one built-in variable,
        // _ActiveAlarmsCount, with a translated display name.
        var embedded = Assert.Single(read.EmbeddedVariables);
        Assert.Equal(("_ActiveAlarmsCount", Translation.Scope_Embedded_ActiveAlarmsCount), (embedded.Name, embedded.DisplayName));

        await scopes.UpdateAsync(read with { DisplayName = "Area One" });
        Assert.Equal("Area One", (await scopes.GetAsync("area-1", CancellationToken.None)).DisplayName);

        // Membership shows in the hierarchy service: adding makes pump-1 the scope's only child,
        // and removing leaves none.
        await scopes.AddMember("area-1", "pump-1");
        Assert.Equal(["pump-1"], (await hierarchy.GetChildren("area-1")).Select(x => x.Name));
        await scopes.RemoveMember("area-1", "pump-1");
        Assert.Empty(await hierarchy.GetChildren("area-1"));

        await scopes.DeleteAsync("area-1");
        Assert.Null(await scopes.GetAsync("area-1", CancellationToken.None));
    }

    [Fact]
    public async Task Template_is_created_read_updated_change_by_change_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var templates = server.Get<ITemplateService>();

        // All three attributes are added at creation, each in the Add state.
        var created = await templates.CreateAsync(Template("pump-template",
            Attribute("Vendor", "Acme", TemplateAttributeState.Add), Attribute("Model", "X1", TemplateAttributeState.Add),
            Attribute("Size", "L", TemplateAttributeState.Add)));
        var read = await templates.GetAsync("pump-template", CancellationToken.None);

        Assert.Equal("admin", created!.CreatedBy);
        Assert.Equal(("base", "Speed", "log"), (read!.Kind, read.Variables.Single().Name, read.Handlers.Single().HandlerKind));

        // One change of each kind: Vendor is updated, Model is hard-deleted, Size is left as it is
        // and Color is added.
        await templates.UpdateAsync(read with
        {
            Attributes =
            [
                Attribute("Vendor", "Globex", TemplateAttributeState.Update), Attribute("Model", "X1", TemplateAttributeState.HardDelete),
                Attribute("Size", "L", TemplateAttributeState.NoChanges), Attribute("Color", "Red", TemplateAttributeState.Add)
            ]
        });
        var updated = await templates.GetAsync("pump-template", CancellationToken.None);
        // Sorting by name avoids depending on stored order. Model is gone, and the other three
        // remain with their current values.
        Assert.Equal([("Color", "Red"), ("Size", "L"), ("Vendor", "Globex")],
            updated!.Attributes.Select(a => (a.Name, a.Value)).OrderBy(a => a.Name));

        await templates.DeleteAsync("pump-template");
        Assert.Null(await templates.GetAsync("pump-template", CancellationToken.None));
    }

    [Fact]
    public async Task Simulator_is_created_with_variables_and_parameters_read_updated_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var simulators = server.Get<ISimulatorService>();
        // Simulator variable with an amplitude offset of 2.5 as its extra value.
        var wave = new SimulatorVariableDefinition("Wave", "Wave", "sim-1", "Double", new(), false, true, 2.5);

        await simulators.CreateAsync(new SimulatorDefinition("sim-1", "Sim 1", string.Empty, true, TimeSpan.FromSeconds(5), "Sine", [],
            new() { ["amplitude"] = "10" }, [wave], [], string.Empty, string.Empty, default, default));
        var read = await simulators.GetAsync("sim-1", CancellationToken.None);

        Assert.Equal(("Wave", 2.5), (read.Variables.Single().Name, read.Variables.Single().AmplitudeOffset));
        Assert.Equal((TimeSpan.FromSeconds(5), "Sine", "10"), (read.Sample, read.Type, read.Parameters["amplitude"]));

        // Parameters are replaced as a dictionary, so amplitude becomes 20 along with the disabled
        // flag.
        await simulators.UpdateAsync(read with { IsEnabled = false, Parameters = new() { ["amplitude"] = "20" } });
        var updated = await simulators.GetAsync("sim-1", CancellationToken.None);
        Assert.Equal((false, "20"), (updated.IsEnabled, updated.Parameters["amplitude"]));

        await simulators.DeleteAsync("sim-1");
        Assert.Null(await simulators.GetAsync("sim-1", CancellationToken.None));
    }

    [Fact]
    public async Task Mnemo_scheme_is_created_read_with_its_scheme_definition_updated_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var schemes = server.Get<IMnemoSchemeService>();
        // The scheme is opaque JSON text and must come back character for character.
        const string scheme = "{\"shapes\":[{\"type\":\"pump\",\"x\":10}]}";

        await schemes.CreateAsync(new MnemoSchemeDefinition("boiler-room", "Boiler room", string.Empty, scheme, [], string.Empty, string.Empty, default, default));
        var read = await schemes.GetAsync("boiler-room", CancellationToken.None);

        Assert.Equal(("Boiler room", scheme), (read.DisplayName, read.SchemeDefinition));

        await schemes.UpdateAsync(read with { SchemeDefinition = "{\"shapes\":[]}" });
        Assert.Equal("{\"shapes\":[]}", (await schemes.GetAsync("boiler-room", CancellationToken.None)).SchemeDefinition);

        await schemes.DeleteAsync("boiler-room");
        Assert.Null(await schemes.GetAsync("boiler-room", CancellationToken.None));
    }

    [Fact]
    public async Task Schedule_is_created_with_shifts_and_offset_read_as_written_listed_defaulted_updated_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var schedules = server.Get<IScheduleService>();
        // The same day and night records are reused in both schedules. The night shift finishes
        // before it starts, running 20:00 to 08:00 across midnight.
        ShiftDefinition day = new(Guid.NewGuid(), "Day", 1, new TimeOnly(8, 0), new TimeOnly(20, 0)),
            night = new(Guid.NewGuid(), "Night", 2, new TimeOnly(20, 0), new TimeOnly(8, 0));

        // two-shifts is the default schedule; one-shift is not.
        await schedules.CreateAsync(Schedule("two-shifts", true, day, night));
        await schedules.CreateAsync(Schedule("one-shift", false, day));
        var read = await schedules.GetAsync("two-shifts");

        Assert.Equal((3, true), (read!.UtcOffset, read.IsDefaultSchedule));
        // Shifts read back equal to the ones written and in the order written.
        Assert.Equal([day, night], read.Shifts);
        Assert.Equal(["one-shift", "two-shifts"], (await schedules.GetSchedules())!.Schedules.Select(s => s.Name).Order());
        Assert.Equal("two-shifts", (await schedules.GetDefaultSchedule())!.Name);

        // Only the day shift's finish time moves, to 21:30, and it is checked at its first
        // position.
        var longDay = day with { FinishTime = new TimeOnly(21, 30) };
        await schedules.UpdateAsync(read with { DisplayName = "Two shifts", Shifts = [longDay, night] });
        var updated = await schedules.GetAsync("two-shifts");
        Assert.Equal(("Two shifts", longDay), (updated!.DisplayName, updated.Shifts[0]));

        await schedules.DeleteAsync("two-shifts");
        Assert.Null(await schedules.GetAsync("two-shifts"));
        // Deleting the default schedule leaves no default even though one-shift remains, so no
        // other schedule is promoted.
        Assert.Null(await schedules.GetDefaultSchedule());
    }

    [Fact]
    public void Handler_merge_lets_instance_values_win_and_refuses_another_kind_or_variable()
    {
        var template = new HandlerDefinition("log", "Speed", new() { ["level"] = "info", ["target"] = "file" });

        // Merge takes the template handler first and the instance handler second; for keys present
        // in both, the instance value is kept.
        var merged = HandlerDefinition.Merge(template, new HandlerDefinition("log", "Speed", new() { ["level"] = "debug" }));

        Assert.Equal(new Dictionary<string, string> { ["level"] = "debug", ["target"] = "file" }, merged.HandlerParamValues);
        // A different handler kind or a different variable throws ArgumentException instead of
        // merging.
        Assert.Throws<ArgumentException>(() => HandlerDefinition.Merge(template, new HandlerDefinition("webhook", "Speed", new())));
        Assert.Throws<ArgumentException>(() => HandlerDefinition.Merge(template, new HandlerDefinition("log", "Flow", new())));
    }
}
