// Part of the PIMS server stand-in: the endpoints of the book services (attributes, handbooks, permissions),
// the alarms the seed holds and the backup of the whole store.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Telvalor.Core.Api.Contracts.Alarms;
using Telvalor.Core.Api.Contracts.Attributes;
using Telvalor.Core.Api.Contracts.Attributes.Delete;
using Telvalor.Core.Api.Contracts.Attributes.Get;
using Telvalor.Core.Api.Contracts.Attributes.Post;
using Telvalor.Core.Api.Contracts.Attributes.Put;
using Telvalor.Core.Api.Contracts.Backup.Get;
using Telvalor.Core.Api.Contracts.Backup.Post;
using Telvalor.Core.Api.Contracts.Handbook;
using Telvalor.Core.Api.Contracts.Handbook.Delete;
using Telvalor.Core.Api.Contracts.Handbook.Get;
using Telvalor.Core.Api.Contracts.Handbook.Post;
using Telvalor.Core.Api.Contracts.Handbook.Put;
using Telvalor.Core.Api.Contracts.Permission;
using Telvalor.Core.Api.Contracts.Permission.Delete;
using Telvalor.Core.Api.Contracts.Permission.Get;
using Telvalor.Core.Api.Contracts.Permission.Post;

namespace Telvalor.Core.Api.Stub;

public partial class Seed
{
    /// <summary>The alarms the field raised, by techno object name.</summary>
    public Dictionary<string, AlarmDto[]> Alarms { get; set; } = new();
}

public static partial class Endpoints
{
    public static void MapBookEndpoints(this WebApplication app)
    {
        const string attributes = "attributes", handbook = "handbook", permission = "permission";

        // Attributes are stored as name, displayName, type, handbookName: the techno objects' CRUD reads them so.
        static JsonObject StoredAttribute(string name, string displayName, string type, string handbookName) =>
            new() { ["name"] = name, ["displayName"] = displayName, ["type"] = type, ["handbookName"] = handbookName };
        static AttributeDto ToAttributeDto(JsonObject x) =>
            new((string)x["name"]!, (string)x["displayName"]!, (string)x["type"]!, (string)x["handbookName"]!);

        app.MapGet(attributes, (Store store) => new GetAttributesResponse(store.All(attributes).Select(ToAttributeDto).ToArray()));
        app.MapPost(attributes, (Store store, [FromBody] CreateAttributeRequest req) =>
        {
            var stored = StoredAttribute(req.Name, req.DisplayName, req.AttributeType, req.HandbookName);
            store.Put(attributes, req.Name, stored);
            return new CreateAttributeResponse(ToAttributeDto(stored));
        });
        app.MapPut(attributes, (Store store, [FromBody] UpdateAttributeRequest req) =>
        {
            if (store.Get(attributes, req.Name) is null)
            {
                return Results.NotFound();
            }
            store.Put(attributes, req.Name, StoredAttribute(req.Name, req.DisplayName, req.AttributeType, req.HandbookName));
            return Results.Ok();
        });
        app.MapDelete(attributes, (Store store, [FromBody] DeleteAttributeRequest req) =>
            store.Remove(attributes, req.Name) ? Results.Ok() : Results.NotFound());

        app.MapGet(handbook, (Store store, string? filter) => new GetHandbooksResponse(store.All(handbook)
            .Select(x => x.Deserialize<HandbookNodeDto>(StubApp.Json)!)
            .Where(x => string.IsNullOrEmpty(filter) || x.Name.Contains(filter, StringComparison.OrdinalIgnoreCase))
            .ToArray()));
        app.MapGet(handbook + "/{name}", (Store store, string name) =>
            store.Get(handbook, name) is { } stored
                ? Results.Json(new GetHandbookResponse(stored.Deserialize<HandbookNodeDto>(StubApp.Json)!), StubApp.Json)
                : Results.NotFound());
        app.MapPost(handbook, (Store store, [FromBody] CreateHandbookRequest req) =>
        {
            var root = new HandbookNodeDto(req.Name, req.Value, req.Children);
            store.Put(handbook, req.Name, root);
            return new CreateHandbookResponse(root);
        });
        app.MapPut(handbook, (Store store, [FromBody] UpdateHandbookRequest req) =>
        {
            if (store.Get(handbook, req.Name) is null)
            {
                return Results.NotFound();
            }
            store.Put(handbook, req.Name, new HandbookNodeDto(req.Name, req.Value, req.Children));
            return Results.Ok();
        });
        app.MapDelete(handbook, (Store store, [FromBody] DeleteHandbookRequest req) =>
            store.Remove(handbook, req.Name) ? Results.Ok() : Results.NotFound());

        // A permission is one (user, object, permission); adding it again renews who issued it and when.
        static IEnumerable<TechnoObjectPermissionDto> Permissions(Store store) =>
            store.All(permission).Select(x => x.Deserialize<TechnoObjectPermissionDto>(StubApp.Json)!);
        app.MapGet(permission, (Store store) => new GetPermissionsResponse(Permissions(store).ToArray()));
        app.MapGet(permission + "/user/{name}", (Store store, string name) =>
            new GetPermissionsByUserResponse(Permissions(store).Where(x => x.UserName == name).ToArray()));
        app.MapPost(permission, (Store store, HttpContext http, [FromBody] AddOrUpdatePermissionRequest req) =>
        {
            var dto = new TechnoObjectPermissionDto(req.UserName, req.ObjectName, req.Permission, http.UserName(), DateTime.UtcNow);
            store.Put(permission, $"{req.UserName}/{req.ObjectName}/{req.Permission}", dto);
            return new AddOrUpdatePermissionResponse(dto);
        });
        app.MapDelete(permission, (Store store, [FromBody] DeletePermissionRequest req) =>
            store.Remove(permission, $"{req.UserName}/{req.ObjectName}/{req.Permission}") ? Results.Ok() : Results.NotFound());

        app.MapGet("alarms/object/{name}", (Seed seed, string name) =>
            new GetAlarmsResponse(seed.Alarms.GetValueOrDefault(name, [])));

        // Backups run as jobs of this app: POST starts one, GET answers how it stands.
        var version = typeof(Store).Assembly.GetName().Version!.ToString();
        Task<string>? creating = null;
        Task<string[]>? applying = null;
        app.MapPost("backup/create", (Store store) =>
        {
            creating = Task.Run(store.Serialize);
            return Results.Accepted();
        });
        app.MapGet("backup/create", () => creating is null
            ? Results.NotFound()
            : Results.Json(new GetBackupDataResponse(creating.IsCompleted, creating.Exception?.InnerException?.Message, version,
                creating.IsCompletedSuccessfully ? creating.Result : string.Empty), StubApp.Json));
        app.MapPost("backup/apply", (Store store, [FromBody] ApplyBackupRequest req) =>
        {
            applying = Task.Run(() =>
            {
                try
                {
                    store.Load(req.Data);
                    return Array.Empty<string>();
                }
                catch (Exception e)
                {
                    return [e.Message];
                }
            });
            return Results.Accepted();
        });
        app.MapGet("backup/apply", () => applying is null
            ? Results.NotFound()
            : Results.Json(new GetBackupApplyResultResponse(
                !applying.IsCompleted ? BackupApplyStatus.InProgress
                : applying.Result.Length == 0 ? BackupApplyStatus.Completed : BackupApplyStatus.Faulted,
                applying.IsCompleted ? applying.Result : []), StubApp.Json));
    }
}
