// Part of the PIMS server stand-in: all that the calls store, as JSON objects by kind and name.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Telvalor.Core.Api.Stub;

public class Store
{
    private readonly object _lock = new();
    private Dictionary<string, Dictionary<string, JsonObject>> _kinds = new();

    public JsonObject? Get(string kind, string name)
    {
        lock (_lock)
        {
            return _kinds.TryGetValue(kind, out var items) && items.TryGetValue(name, out var value)
                ? (JsonObject)value.DeepClone()
                : null;
        }
    }

    public void Put(string kind, string name, JsonObject value)
    {
        lock (_lock)
        {
            if (!_kinds.TryGetValue(kind, out var items))
            {
                _kinds[kind] = items = new Dictionary<string, JsonObject>();
            }
            items[name] = (JsonObject)value.DeepClone();
        }
    }

    public void Put<T>(string kind, string name, T value) => Put(kind, name, (JsonObject)StubApp.ToNode(value)!);

    public bool Remove(string kind, string name)
    {
        lock (_lock)
        {
            return _kinds.TryGetValue(kind, out var items) && items.Remove(name);
        }
    }

    public IReadOnlyList<JsonObject> All(string kind) => Everything().Where(x => x.Kind == kind).Select(x => x.Value).ToArray();

    public IReadOnlyList<(string Kind, JsonObject Value)> Everything()
    {
        lock (_lock)
        {
            return _kinds.SelectMany(k => k.Value.Values.Select(v => (k.Key, (JsonObject)v.DeepClone()))).ToArray();
        }
    }

    public string Serialize()
    {
        lock (_lock)
        {
            return JsonSerializer.Serialize(_kinds, StubApp.Json);
        }
    }

    public void Load(string json)
    {
        var kinds = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonObject>>>(json, StubApp.Json)
                    ?? throw new JsonException("The data holds no store");
        lock (_lock)
        {
            _kinds = kinds;
        }
    }
}
