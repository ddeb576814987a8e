/*
 * Starts the stub API in-process on a loopback port the OS picks, seeded from a temp file, and
 * builds a separate service container whose HTTP services are given that address through
 * MainSettings. Tests call StartAsync, then usually SignInAsync, which writes the tokens into the
 * same settings instance the container holds, then resolve services with Get. Disposal shuts down
 * the container before the web app.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Telvalor.Core.Api.Stub;
using Telvalor.Desktop.Services;
using Telvalor.Desktop.Services.Auth;
using Telvalor.Desktop.Settings;

namespace Telvalor.Desktop.Tests;

/// <summary>
/// The server stand-in started in-process with the test's own seed, and the services joined as the desktop app joins them.
/// </summary>
public sealed class TestServer : IAsyncDisposable
{
    private readonly WebApplication _app;
    private readonly ServiceProvider _services;

    /// <summary>
    /// Private so that the address comes only from StartAsync, once the app has started and its
    /// real port is known.
    /// </summary>
    private TestServer(WebApplication app, string url)
    {
        _app = app;
        Url = url;
        _services = new ServiceCollection()
            .AddLogging()
            .AddSingleton<ISetting<MainSettings>>(new Setting<MainSettings>(new MainSettings(url)))
            .AddTelvalorHttpServices()
            .BuildServiceProvider();
    }

    public string Url { get; }

    public static Seed DefaultSeed() =>
        JsonSerializer.Deserialize<Seed>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")), StubApp.Json)!;

    public static async Task<TestServer> StartAsync(Seed? seed = null, int accessTokenLifetimeSeconds = 3600)
    {
        // The seed is serialized with the same StubApp.Json options that DefaultSeed reads with,
        // so a seed loaded, edited and passed back survives the round trip.
        var seedPath = Path.GetTempFileName();
        await File.WriteAllTextAsync(seedPath, JsonSerializer.Serialize(seed ?? DefaultSeed(), StubApp.Json));
        var app = StubApp.Build(
        [
            "--urls", "http://127.0.0.1:0",
            "--Stub:SeedPath", seedPath,
            "--Stub:AccessTokenLifetimeSeconds", accessTokenLifetimeSeconds.ToString(),
            "--Logging:LogLevel:Default", "Warning"
        ]);
        await app.StartAsync();
        // After StartAsync the first entry in app.Urls is the bound address with its actual port.
        return new TestServer(app, app.Urls.First());
    }

    /// <summary>
    /// GetRequiredService throws if T is not registered.
    /// </summary>
    public T Get<T>() where T : notnull => _services.GetRequiredService<T>();

    public async Task<TokenInfo> SignInAsync(string login = "admin", string password = "admin")
    {
        var token = await Get<IAuthorizationService>().Authorize(Url, login, password);
        var settings = Get<ISetting<MainSettings>>();
        // The record copy keeps the server URL and only replaces the two tokens.
        settings.Write(settings.LastValue with { AccessToken = token!.AccessToken, RefreshToken = token.RefreshToken });
        return token;
    }

    public async ValueTask DisposeAsync()
    {
        // The container goes first, then the stub app it talks to.
        await _services.DisposeAsync();
        await _app.DisposeAsync();
    }
}
