/*
 * Integration tests that give each test its own seeded server and signed-in services, create
 * objects through the desktop services, and check what the hierarchy, derivation, techno and
 * validation services return. The last test checks the ItemTypes predicates alone, with no server.
 * `await using` disposes each server when its test ends.
 */
using Telvalor.Desktop.Services.Basic;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Derivation;
using Telvalor.Desktop.Services.Hierarchy;
using Telvalor.Desktop.Services.Scope;
using Telvalor.Desktop.Services.Techno;
using Telvalor.Desktop.Services.Template;
using Telvalor.Desktop.Services.Validation;

namespace Telvalor.Desktop.Tests;

public class TreeTests
{
    /// <summary>
    /// Only the name, display name and template name vary. Every collection is empty, the remaining
    /// strings are empty and both trailing values are default.
    /// </summary>
    private static BasicDefinition Basic(string name, string displayName, string templateName = "") =>
        new(name, displayName, string.Empty, templateName, [], [], [], [], [], [], [], string.Empty, string.Empty, default, default);

    private static ScopeDefinition Scope(string name, string displayName, string templateName = "") =>
        new(name, displayName, string.Empty, templateName, [], [], [], [], [], [], [], string.Empty, string.Empty, default, default);

    /// <summary>
    /// The name doubles as display name. kind is "base" or "scope" here, which the derivation test
    /// shows placing the template under the basic or the scope kind node.
    /// </summary>
    private static TemplateDefinition Template(string name, string kind) =>
        new(name, name, kind, string.Empty, string.Empty, string.Empty, default, default, [], [], []);

    [Fact]
    public async Task Object_tree_puts_scopes_under_the_project_root_objects_under_the_unassigned_node_and_members_under_their_scope()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var hierarchy = server.Get<IHierarchyService>();
        // A freshly seeded server yields exactly one hierarchy item, the project root.
        var project = Assert.Single(await hierarchy.GetAsync());
        Assert.Equal((IHierarchyService.ProjectNodeName, "Project"), (project.Name, project.Type));

        // The template never appears in the expected object tree below, so the hierarchy lists
        // objects and scopes, not templates.
        await server.Get<ITemplateService>().CreateAsync(Template("PumpTemplate", "base"));
        await server.Get<IScopeService>().CreateAsync(Scope("Field1", "North field"));
        await server.Get<IBasicService>().CreateAsync(Basic("Pump1", "Pump one"));
        await server.Get<IBasicService>().CreateAsync(Basic("Well1", "Well one"));
        // Adding Well1 to Field1 takes it out from under the unassigned node, while Pump1 stays
        // there.
        await server.Get<IScopeService>().AddMember("Field1", "Well1");

        // ToDictionary throws on a repeated name, so this also checks that each node appears once.
        var parents = (await hierarchy.GetAsync()).ToDictionary(x => x.Name, x => x.ParentName);
        Assert.Equal(new Dictionary<string, string>
        {
            [IHierarchyService.ProjectNodeName] = null!,
            [IHierarchyService.UnassignedScopeNodeName] = IHierarchyService.ProjectNodeName,
            ["Field1"] = IHierarchyService.ProjectNodeName,
            ["Pump1"] = IHierarchyService.UnassignedScopeNodeName,
            ["Well1"] = "Field1"
        }, parents);
        // "north" matches only the display name "North field", case-insensitively, and the result
        // adds the project root above the match.
        Assert.Equal([IHierarchyService.ProjectNodeName, "Field1"], (await hierarchy.GetAsync("north")).Select(x => x.Name));
        // The sequence order is checked too: root, the match, then its unassigned parent.
        // PumpTemplate is absent even though its name contains "Pump".
        Assert.Equal([IHierarchyService.ProjectNodeName, "Pump1", IHierarchyService.UnassignedScopeNodeName],
            (await hierarchy.GetAsync("pump")).Select(x => x.Name));
        var parent = await hierarchy.GetParent("Well1");
        Assert.Equal(("Field1", "North field", true), (parent?.Name, parent?.DisplayName, ItemTypes.IsScope(parent?.Type ?? "")));
        // An object under the unassigned node reports no parent rather than that artificial node.
        Assert.Null(await hierarchy.GetParent("Pump1"));
        Assert.Equal(["Well1"], (await hierarchy.GetChildren("Field1")).Select(x => x.Name));
    }

    [Fact]
    public async Task Derivation_tree_puts_templates_and_objects_under_their_kind_and_instances_under_their_template()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var derivation = server.Get<IDerivationService>();
        await server.Get<ITemplateService>().CreateAsync(Template("PumpTemplate", "base"));
        await server.Get<ITemplateService>().CreateAsync(Template("FieldTemplate", "scope"));
        // Pump1 names PumpTemplate and lands under it. Lonely names no template and hangs directly
        // under the basic kind node.
        await server.Get<IBasicService>().CreateAsync(Basic("Pump1", "Pump one", "PumpTemplate"));
        await server.Get<IBasicService>().CreateAsync(Basic("Lonely", "Lonely"));
        await server.Get<IScopeService>().CreateAsync(Scope("Field1", "North field", "FieldTemplate"));

        // Materialized once so both the dictionary and the Contains check see the same items.
        var items = (await derivation.GetAsync()).ToArray();

        Assert.Equal(new Dictionary<string, string>
        {
            [IDerivationService.ProjectNodeName] = null!,
            [IDerivationService.BasicKindNodeName] = IDerivationService.ProjectNodeName,
            [IDerivationService.ScopeKindNodeName] = IDerivationService.ProjectNodeName,
            ["PumpTemplate"] = IDerivationService.BasicKindNodeName,
            ["FieldTemplate"] = IDerivationService.ScopeKindNodeName,
            ["Lonely"] = IDerivationService.BasicKindNodeName,
            ["Pump1"] = "PumpTemplate",
            ["Field1"] = "FieldTemplate"
        }, items.ToDictionary(x => x.Name, x => x.ParentName));
        // The node returned for the "BasicKind" key must compare equal to an element of the
        // listing.
        Assert.Contains(derivation.GetArtificialNode("BasicKind"), items);
        // Maps each key accepted by GetArtificialNode to the node name it must return. Each node's
        // Type must equal its key, e.g. "ETL" gives EtlKindNodeName with Type "ETL".
        var kinds = new Dictionary<string, string>
        {
            ["Project"] = IDerivationService.ProjectNodeName, ["ScopeKind"] = IDerivationService.ScopeKindNodeName,
            ["BasicKind"] = IDerivationService.BasicKindNodeName, ["Connectors"] = IDerivationService.ConnectorKindNodeName,
            ["Simulators"] = IDerivationService.SimulatorKindNodeName, ["ETL"] = IDerivationService.EtlKindNodeName,
            ["Metrics"] = IDerivationService.MetricKindNodeName, ["Schedules"] = IDerivationService.ScheduleKindNodeName,
            ["Splitters"] = IDerivationService.SplitterKindNodeName, ["MnemoSchemes"] = IDerivationService.MnemoSchemeKindNodeName
        };
        Assert.All(kinds, x => Assert.Equal((x.Value, x.Key), (derivation.GetArtificialNode(x.Key).Name, derivation.GetArtificialNode(x.Key).Type)));
        // Keys outside the map are rejected rather than answered with a default node.
        Assert.Throws<ArgumentOutOfRangeException>(() => derivation.GetArtificialNode("Unknown"));
    }

    [Fact]
    public async Task Techno_details_give_name_display_name_and_type_of_one_or_several_objects()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        await server.Get<IBasicService>().CreateAsync(Basic("Pump1", "Pump one"));
        await server.Get<IScopeService>().CreateAsync(Scope("Field1", "North field"));
        var techno = server.Get<ITechnoService>();

        var one = await techno.GetDetails("Pump1");
        // Sorted before comparing, so the order the server returns items in does not matter.
        var several = await techno.GetDetails(new[] { "Pump1", "Field1" });

        Assert.Equal(("Pump1", "Pump one", true), (one.Name, one.DisplayName, ItemTypes.IsBasic(one.Type)));
        Assert.Equal(["Field1:North field:True", "Pump1:Pump one:True"], several.Items
            .Select(x => $"{x.Name}:{x.DisplayName}:{ItemTypes.IsTechnoObject(x.Type)}").Order());
        // An unknown name surfaces as the HTTP client's exception, not as an empty result.
        await Assert.ThrowsAsync<HttpRequestException>(() => techno.GetDetails("Missing"));
    }

    [Fact]
    public async Task Validation_refuses_a_taken_name_and_a_script_handler_with_a_blank_function()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        await server.Get<IBasicService>().CreateAsync(Basic("Pump1", "Pump one"));
        var validation = server.Get<IValidationService>();

        // A free name compares equal to a success result with no error.
        Assert.Equal(new ValidationResult(true), await validation.ValidateName("Pump2"));
        // The exact message, including its wording, is part of the record equality.
        Assert.Equal(new ValidationResult(false, "An object with the name Pump1 already exist."), await validation.ValidateName("Pump1"));
        // A whitespace-only function body fails. Only the presence of an error text is checked,
        // not its wording.
        var blank = await validation.ValidateScriptHandler("Script", " ");
        Assert.False(blank.IsSuccessful);
        Assert.False(string.IsNullOrEmpty(blank.Error));
        Assert.True((await validation.ValidateScriptHandler("Script", "return value * 2;")).IsSuccessful);
    }

    [Theory]
    [InlineData("Telvalor.Core.Grains.ScopeGrain", "Scope")]
    [InlineData("BasicGrain", "Basic")]
    [InlineData("Telvalor.Core.Grains.ConnectorGrain", "Connector")]
    [InlineData("Telvalor.Core.Grains.ConnectorWrapperGrain", "Connector")]
    [InlineData("SimulatorGrain", "Simulator")]
    [InlineData("Telvalor.Core.Grains.EtlGrain", "Etl")]
    [InlineData("MetricGrain", "Metric")]
    [InlineData("ScheduleGrain", "Schedule")]
    [InlineData("SplitterGrain", "Splitter")]
    [InlineData("Telvalor.Core.Grains.MnemoSchemeGrain", "MnemoScheme")]
    [InlineData("Project", "")]
    public void ItemTypes_classify_type_names_by_their_grain_ending(string type, string expected)
    {
        // Each type name runs through every predicate, so a name matching two kinds would show up
        // as "A,B" and fail.
        var kinds = new Dictionary<string, Func<string, bool>>
        {
            ["Scope"] = ItemTypes.IsScope, ["Basic"] = ItemTypes.IsBasic, ["Connector"] = ItemTypes.IsConnector,
            ["Simulator"] = ItemTypes.IsSimulator, ["Etl"] = ItemTypes.IsEtl, ["Metric"] = ItemTypes.IsMetric,
            ["Schedule"] = ItemTypes.IsSchedule, ["Splitter"] = ItemTypes.IsSplitter, ["MnemoScheme"] = ItemTypes.IsMnemoScheme
        };

        // Both full and short grain names classify the same way, and ConnectorWrapperGrain counts
        // only as Connector. "Project" matches nothing and joins to "".
        Assert.Equal(expected, string.Join(",", kinds.Where(x => x.Value(type)).Select(x => x.Key)));
        // For these inputs IsTechnoObject is true exactly when one of the kind predicates matched.
        Assert.Equal(expected != "", ItemTypes.IsTechnoObject(type));
    }
}
