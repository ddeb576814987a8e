// Part of the PIMS server stand-in: create, get, update and delete of a kind of techno object, stored as sent,
// with what the server adds: who and when, attribute values, what the template gives and the embedded variables.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Telvalor.Core.Api.Contracts.Common;

namespace Telvalor.Core.Api.Stub;

public static class Crud
{
    public static readonly Dictionary<string, string[]> EmbeddedVariables = new()
    {
        ["scope"] = ["_ActiveAlarmsCount", "_TicketedAlarmsCount"],
        ["connector"] =
        [
            "_TotalBatchesReceived", "_TotalArchiveBatchesReceived", "_TotalTagsReceived", "_TotalArchiveTagsReceived",
            "_TagsCount", "_SourceReadTimeMs", "_PreviousNetworkWriteTimeMs", "_PreviousDiskWriteTimeMs", "_PreviousDiskReadTimeMs"
        ],
        ["etl"] = ["_LoadedCount", "_Error", "_StreamerSecondsLag", "_ExtractorSecondsLeft"]
    };

    public static void MapCrud(this WebApplication app, string kind, Action<JsonObject, HttpContext>? onCreate = null,
        Action<JsonObject, JsonObject>? onUpdate = null)
    {
        app.MapPost(kind, ([FromBody] JsonObject body, Store store, HttpContext http) =>
        {
            var name = (string)body["name"]!;
            if (store.Get(kind, name) is not null)
            {
                return Results.Conflict();
            }
            var template = store.Get("template", (string?)body["templateName"] ?? string.Empty);
            if (template is not null)
            {
                // the template's attribute values, overridden by those the request gives
                var values = AttributeValues(template["attributes"]);
                foreach (var (key, value) in body["templatedAttributes"] as JsonObject ?? new JsonObject())
                {
                    values[key] = value?.DeepClone();
                }
                body["templatedAttributes"] = values;
            }
            body["templatedVariables"] = template?["variables"]?.DeepClone() ?? new JsonArray();
            body["templatedHandlers"] = template?["handlers"]?.DeepClone() ?? new JsonArray();
            body["embeddedVariables"] = new JsonArray(EmbeddedVariables.GetValueOrDefault(kind, [])
                .Select(name => StubApp.ToNode(new { name, displayName = name, kind = "embedded", attributes = new { } }))
                .ToArray());
            body["variables"] ??= new JsonArray();
            body["handlers"] ??= new JsonArray();
            body["createdBy"] = http.UserName();
            body["createdAtUtc"] = DateTime.UtcNow;
            Stamp(body, store, http);
            onCreate?.Invoke(body, http);
            store.Put(kind, name, body);
            return Results.Json(body, StubApp.Json);
        });
        app.MapGet(kind + "/{name}", (string name, Store store) =>
            store.Get(kind, name) is { } stored ? Results.Json(stored, StubApp.Json) : Results.NotFound());
        app.MapPut(kind, ([FromBody] JsonObject body, Store store, HttpContext http) =>
        {
            var name = (string)body["name"]!;
            if (store.Get(kind, name) is not { } stored)
            {
                return Results.NotFound();
            }
            onUpdate?.Invoke(stored, body);
            foreach (var (key, value) in body)
            {
                stored[key] = value?.DeepClone();
            }
            Stamp(stored, store, http);
            store.Put(kind, name, stored);
            return Results.Json(new TechnoObjectUpdateResponse(http.UserName(), (DateTime)stored["updatedAtUtc"]!), StubApp.Json);
        });
        app.MapDelete(kind, ([FromBody] JsonObject body, Store store) =>
            store.Remove(kind, (string)body["name"]!) ? Results.Ok() : Results.NotFound());
    }

    /// <summary>Attribute values stored as AttributeValueDto array, as the name-to-value object requests carry.</summary>
    public static JsonObject AttributeValues(JsonNode? attributes) => new((attributes as JsonArray ?? new JsonArray())
        .Select(a => KeyValuePair.Create((string)a!["attributeName"]!, a["value"]?.DeepClone())));

    private static void Stamp(JsonObject body, Store store, HttpContext http)
    {
        body["updatedBy"] = http.UserName();
        body["updatedAtUtc"] = DateTime.UtcNow;
        foreach (var key in new[] { "attributes", "templatedAttributes" })
        {
            if (body[key] is JsonObject values)
            {
                body[key] = new JsonArray(values.Select(x => AttributeValue(store, x.Key, (string?)x.Value)).ToArray());
            }
        }
        body["templatedAttributes"] ??= new JsonArray();
    }

    private static JsonNode? AttributeValue(Store store, string name, string? value)
    {
        var attribute = store.Get("attributes", name);
        return StubApp.ToNode(new
        {
            attributeName = name,
            attributeDisplayName = (string?)attribute?["displayName"] ?? name,
            value,
            attributeType = (string?)attribute?["type"] ?? string.Empty,
            handbookName = (string?)attribute?["handbookName"] ?? string.Empty
        });
    }
}
