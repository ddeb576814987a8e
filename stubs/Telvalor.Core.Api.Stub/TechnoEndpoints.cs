// Part of the PIMS server stand-in: the endpoints of the techno services (basic objects, scopes and their members,
// templates, simulators, mnemo-schemes, schedules and their shifts).
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Telvalor.Core.Api.Contracts.Schedules;
using Telvalor.Core.Api.Contracts.Schedules.Get;
using Telvalor.Core.Api.Contracts.Schedules.Put;
using Telvalor.Core.Api.Contracts.Scope.Members;
using Telvalor.Core.Api.Contracts.TemplateAttributes;

namespace Telvalor.Core.Api.Stub;

public static partial class Endpoints
{
    public static void MapTechnoEndpoints(this WebApplication app)
    {
        app.MapCrud("basic");
        app.MapCrud("scope");
        app.MapCrud("simulator");
        app.MapCrud("mnemo-scheme");
        app.MapCrud("schedule", (schedule, _) => schedule["shifts"] ??= new JsonArray());
        app.MapCrud("template", onUpdate: (stored, body) =>
        {
            var values = Crud.AttributeValues(stored["attributes"]);
            foreach (var change in body["attributes"]?["updates"]?.Deserialize<AttributeUpdate[]>(StubApp.Json) ?? [])
            {
                if (change.ChangeType is AttributeChangeType.Add or AttributeChangeType.Update)
                {
                    values[change.AttributeName] = change.NewValue;
                }
                else if (change.ChangeType is AttributeChangeType.SoftDelete or AttributeChangeType.HardDelete)
                {
                    values.Remove(change.AttributeName);
                }
            }
            body["attributes"] = values;
        });

        app.MapPost("scope/add-member", ([FromBody] AddScopeMembersRequest request, Store store) =>
            SetParentScope(store, request.Members, request.ScopeName, request.ScopeName));
        app.MapPost("scope/remove-member", ([FromBody] RemoveScopeMembersRequest request, Store store) =>
            SetParentScope(store, request.Members, request.ScopeName, null));

        app.MapPut("schedule/shift", ([FromBody] UpdateShiftsRequest request, Store store) =>
        {
            if (store.Get("schedule", request.ScheduleName) is not { } schedule)
            {
                return Results.NotFound();
            }
            schedule["shifts"] = StubApp.ToNode(request.Shifts);
            store.Put("schedule", request.ScheduleName, schedule);
            return Results.Ok();
        });
        app.MapGet("schedules", (Store store) => new GetSchedulesResponse(Schedules(store).ToArray()));
        app.MapGet("schedules/default", (Store store) => new GetDefaultScheduleResponse(
            Schedules(store, s => (bool?)s["isDefault"] == true).FirstOrDefault()));
    }

    private static IEnumerable<ScheduleInfoDto> Schedules(Store store, Func<JsonObject, bool>? where = null) =>
        store.All("schedule").Where(where ?? (_ => true))
            .Select(s => new ScheduleInfoDto((string)s["name"]!, (string?)s["displayName"] ?? string.Empty));

    // The member's parent scope is kept as "parentScope" on its stored object (the object tree reads it there).
    private static void SetParentScope(Store store, string[] members, string scope, string? parent)
    {
        foreach (var (kind, member) in store.Everything().Where(x => x.Kind != "template" && x.Value["createdAtUtc"] is not null
                     && members.Contains((string?)x.Value["name"])))
        {
            if (parent is not null)
            {
                member["parentScope"] = parent;
            }
            else if ((string?)member["parentScope"] == scope)
            {
                member.Remove("parentScope");
            }
            store.Put(kind, (string)member["name"]!, member);
        }
    }
}
