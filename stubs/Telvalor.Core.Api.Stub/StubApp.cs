// Stand-in for the Telvalor PIMS server (Core API) and its sign-in server (OpenID Connect token endpoint):
// one in-memory store, a seed file for what no call creates, bearer tokens on every endpoint but sign-in.
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace Telvalor.Core.Api.Stub;

public static class StubApp
{
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        var seedPath = builder.Configuration["Stub:SeedPath"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), Json)!;
        var lifetime = TimeSpan.FromSeconds(builder.Configuration.GetValue("Stub:AccessTokenLifetimeSeconds", 300));

        builder.Services.AddSingleton(seed);
        builder.Services.AddSingleton(new Tokens(lifetime));
        builder.Services.AddSingleton<Store>();
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));

        var app = builder.Build();
        app.Use(async (http, next) =>
        {
            var path = http.Request.Path.Value ?? string.Empty;
            if (!path.StartsWith("/identity") && !path.StartsWith("/auth/"))
            {
                var header = http.Request.Headers.Authorization.ToString();
                var user = header.StartsWith("Bearer ") ? app.Services.GetRequiredService<Tokens>().Validate(header[7..], Tokens.Access) : null;
                if (user is null)
                {
                    http.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                http.User = user;
            }
            await next();
        });

        app.MapSignIn();
        app.MapTechnoEndpoints();
        app.MapTreeEndpoints();
        app.MapConnectorEndpoints();
        app.MapMetricEndpoints();
        app.MapBookEndpoints();
        return app;
    }

    public static string UserName(this HttpContext http) => http.User.FindFirst("preferred_username")?.Value ?? string.Empty;

    public static JsonNode? ToNode<T>(T value) => JsonSerializer.SerializeToNode(value, Json);
}
