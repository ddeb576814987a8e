// Part of the PIMS server stand-in: the endpoints of the connector services (connector and ETL objects, connector tags
// and state, connector discovery, ETL run control).
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Telvalor.Core.Api.Contracts.Connector.Get;
using Telvalor.Core.Api.Contracts.Connector.Post;
using Telvalor.Core.Api.Contracts.Discovery.Connectors;
using Telvalor.Core.Api.Contracts.Etl.Get;
using Telvalor.Core.Api.Contracts.Etl.Post;

namespace Telvalor.Core.Api.Stub;

public partial class Seed
{
    /// <summary>The tags each connector's device offers to a browse, by connector name.</summary>
    public Dictionary<string, UploadTagInfoDto[]> ConnectorDeviceTags { get; set; } = new();

    /// <summary>The state the running server reports for a connector, by connector name.</summary>
    public Dictionary<string, string> ConnectorStates { get; set; } = new();

    /// <summary>The connector instances running when the stand-in starts (a name may run as primary and as reserve).</summary>
    public List<DiscoveredConnectorDto> RunningConnectors { get; set; } = [];
}

public static partial class Endpoints
{
    public static void MapConnectorEndpoints(this WebApplication app)
    {
        app.MapCrud("connector", (connector, _) => connector["taggedVariables"] ??= new JsonArray());
        app.MapCrud("etl", (etl, _) =>
        {
            etl["fromUtc"] = etl["dateFromUtc"]?.DeepClone();
            etl["toUtc"] = etl["dateToUtc"]?.DeepClone();
            etl["status"] = nameof(EtlStatus.Created);
        });

        app.MapPost("connector/{name}/upload-tags", (string name, [FromBody] UploadConnectorTagsRequest request, Store store) =>
            ConnectorData.PutTags(store, name, request.Tags.Select(t => new ConnectorTagDto(t.TagId, t.DisplayName, t.TagType, "Uploaded"))));
        app.MapPut("connector/{name}/browse", (string name, Store store, Seed seed) =>
        {
            var browsed = seed.ConnectorDeviceTags.GetValueOrDefault(name, [])
                .Select(t => new ConnectorTagDto(t.TagId, t.DisplayName, t.TagType, "Browsed")).ToArray();
            ConnectorData.PutTags(store, name, ConnectorData.Tags(store, name).AvailableTags.Where(t => browsed.All(b => b.TagId != t.TagId)).Concat(browsed));
            store.Put("connector-browsing", name, new GetBrowsingStatusResponse("Completed"));
        });
        app.MapGet("connector/{name}/browsing-status", (string name, Store store) =>
            store.Get("connector-browsing", name) is { } status ? Results.Json(status, StubApp.Json) : Results.NotFound());
        app.MapGet("connector/{name}/tags", (string name, Store store) => ConnectorData.Tags(store, name));

        app.MapGet("connector/{name}/status", (string name, Store store, Seed seed) => store.Get("connector", name) is null
            ? Results.NotFound()
            : Results.Json(new GetConnectorStatusResponse(name, ConnectorData.ConnectorState(seed, name)), StubApp.Json));
        app.MapGet("connectors", (Store store, Seed seed) => new GetConnectorsStatusResponse(store.All("connector")
            .Select(c => (string)c["name"]!).Select(name => new ConnectorStatusInfo(name, ConnectorData.ConnectorState(seed, name))).ToArray()));

        app.MapGet("discovery/connectors", (Store store, Seed seed) => ConnectorData.Discovered(store, seed));
        app.MapPost("discovery/remove-connector", ([FromBody] JsonObject body, Store store, Seed seed) =>
        {
            var left = ConnectorData.Discovered(store, seed).AvailableConnectors.Where(c => c.Name != (string?)body["name"]).ToArray();
            store.Put("discovery", "connectors", new ConnectorDiscoveryResponse(left));
        });

        app.MapGet("etl/status", (string? etlName, Store store) => new GetEtlStatusResponse(store.All("etl")
            .Where(etl => etlName is null || (string?)etl["name"] == etlName)
            .Select(etl => new EtlStatusInfo((string)etl["name"]!, Enum.Parse<EtlStatus>((string?)etl["status"] ?? nameof(EtlStatus.Unknown))))
            .ToArray()));
        app.MapPost("etl/start", ([FromBody] StartEtlRequest request, Store store) => ConnectorData.PutEtlStatus(store, request.EtlName, EtlStatus.Working));
        app.MapPost("etl/pause", ([FromBody] PauseEtlRequest request, Store store) => ConnectorData.PutEtlStatus(store, request.EtlName, EtlStatus.Paused));
        app.MapPost("etl/stop", ([FromBody] StopEtlRequest request, Store store) => ConnectorData.PutEtlStatus(store, request.EtlName, EtlStatus.Stopped));
    }
}

/// <summary>What the connector endpoints keep in the store: available tags, browses, discovered instances, ETL states.</summary>
file static class ConnectorData
{
    public static GetConnectorTagsResponse Tags(Store store, string name) =>
        store.Get("connector-tags", name)?.Deserialize<GetConnectorTagsResponse>(StubApp.Json) ?? new GetConnectorTagsResponse([]);

    public static void PutTags(Store store, string name, IEnumerable<ConnectorTagDto> tags) =>
        store.Put("connector-tags", name, new GetConnectorTagsResponse(tags.ToArray()));

    public static string ConnectorState(Seed seed, string name) => seed.ConnectorStates.GetValueOrDefault(name, "Unknown");

    public static ConnectorDiscoveryResponse Discovered(Store store, Seed seed)
    {
        if (store.Get("discovery", "connectors") is { } stored)
        {
            return stored.Deserialize<ConnectorDiscoveryResponse>(StubApp.Json)!;
        }
        var seeded = new ConnectorDiscoveryResponse(seed.RunningConnectors.ToArray());
        store.Put("discovery", "connectors", seeded);
        return seeded;
    }

    public static IResult PutEtlStatus(Store store, string name, EtlStatus status)
    {
        if (store.Get("etl", name) is not { } etl)
        {
            return Results.NotFound();
        }
        etl["status"] = status.ToString();
        store.Put("etl", name, etl);
        return Results.Ok();
    }
}
