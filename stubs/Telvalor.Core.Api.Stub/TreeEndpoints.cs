// Part of the PIMS server stand-in: the endpoints of the tree services (object tree, derivation tree, techno details,
// validation), answered from the techno objects the CRUD endpoints stored.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Telvalor.Core.Api.Contracts.Derivation;
using Telvalor.Core.Api.Contracts.Derivation.Get;
using Telvalor.Core.Api.Contracts.Hierarchy;
using Telvalor.Core.Api.Contracts.Hierarchy.Get;
using Telvalor.Core.Api.Contracts.Techno;
using Telvalor.Core.Api.Contracts.Validation.Name;
using Telvalor.Core.Api.Contracts.Variable;

namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapTreeEndpoints(this WebApplication app)
    {
        const string parentScope = "parentScope";
        var grains = new Dictionary<string, string>
        {
            ["basic"] = "BasicGrain", ["scope"] = "ScopeGrain", ["simulator"] = "SimulatorGrain",
            ["mnemo-scheme"] = "MnemoSchemeGrain", ["schedule"] = "ScheduleGrain", ["connector"] = "ConnectorGrain",
            ["etl"] = "EtlGrain", ["metric"] = "MetricGrain", ["splitter"] = "SplitterGrain", ["template"] = "TemplateGrain"
        };

        // Every stored techno object (templates too) as (name, type, display name, stored value), filtered on the names.
        IEnumerable<(string Name, string Type, string DisplayName, JsonObject Value)> Technos(Store store, string? filter = null) =>
            store.Everything()
                .Where(x => grains.ContainsKey(x.Kind))
                .Select(x => (Name: (string)x.Value["name"]!, Type: "Telvalor.Core.Grains." + grains[x.Kind],
                    DisplayName: (string?)x.Value["displayName"] ?? (string)x.Value["name"]!, x.Value))
                .Where(x => string.IsNullOrEmpty(filter)
                            || x.Name.Contains(filter, StringComparison.OrdinalIgnoreCase)
                            || x.DisplayName.Contains(filter, StringComparison.OrdinalIgnoreCase));

        IEnumerable<HierarchyItemDto> Hierarchy(Store store, string? filter = null) => Technos(store, filter)
            .Where(x => !x.Type.EndsWith("TemplateGrain"))
            .Select(x => new HierarchyItemDto(x.Name, x.Type, x.DisplayName, (string?)x.Value[parentScope] ?? string.Empty));

        app.MapGet("hierarchy", (Store store, string? filter) => new GetHierarchyResponse(Hierarchy(store, filter).ToArray()));
        app.MapGet("hierarchy/{name}/parent", (Store store, string name) =>
            Hierarchy(store).FirstOrDefault(x => x.Name == name) is { } item
                ? Results.Json(new GetParentResponse(Hierarchy(store).FirstOrDefault(x => x.Name == item.ParentName)), StubApp.Json)
                : Results.NotFound());
        app.MapGet("hierarchy/{name}/children", (Store store, string name) =>
            new GetChildrenResponse(Hierarchy(store).Where(x => x.ParentName == name).ToArray()));
        app.MapGet("derivation", (Store store, string? filter) => new GetDerivationResponse(Technos(store, filter)
            .Select(x => new DerivationItemDto(x.Name, x.Type, x.DisplayName, (string?)x.Value["kind"],
                (string?)x.Value["templateName"]))
            .ToArray()));
        app.MapGet("techno/details/{name}", (Store store, string name) =>
            Technos(store).FirstOrDefault(x => x.Name == name) is { Name: not null } techno
                ? Results.Json(new GetTechnoDetailsResponse(techno.Name, techno.DisplayName, techno.Type), StubApp.Json)
                : Results.NotFound());
        app.MapPost("techno/details", (Store store, [FromBody] GetTechnoDisplayNameAndTypeRequest request) =>
            new GetTechnoDisplayNameAndTypeResponse(Technos(store).Where(x => request.Names.Contains(x.Name))
                .Select(x => new GetTechnoDetailsResponse(x.Name, x.DisplayName, x.Type)).ToArray()));
        app.MapGet("validation/name/{name}", (Store store, string name) => Technos(store).Any(x => x.Name == name)
            ? new NameValidationResponse(false, $"An object with the name {name} already exist.")
            : new NameValidationResponse(true, null));
        app.MapPost("validation/script-handler", ([FromBody] ValidateVariableScriptRequest request) =>
            string.IsNullOrWhiteSpace(request.Function)
                ? new ValidateVariableScriptResponse(false, "The function of the script handler is blank.")
                : new ValidateVariableScriptResponse(true, null));
    }
}
