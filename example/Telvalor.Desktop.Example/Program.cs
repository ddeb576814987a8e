// Signs in to the Telvalor PIMS server as the desktop app does, then prints the object tree.
// Usage: dotnet run --project example/Telvalor.Desktop.Example -- <server url> <login> <password>
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Telvalor.Desktop.Services;
using Telvalor.Desktop.Services.Auth;
using Telvalor.Desktop.Services.Hierarchy;
using Telvalor.Desktop.Settings;

// Exit code 2 means wrong arguments, 1 a failed sign-in, and 0 a printed tree.
if (args.Length != 3)
{
    Console.Error.WriteLine("Usage: <server url> <login> <password>");
    return 2;
}

var serverUrl = args[0];
// Settings start with only the server URL; the tokens are filled in after sign-in succeeds.
using var services = new ServiceCollection()
    .AddLogging(x => x.AddConsole())
    .AddSingleton<ISetting<MainSettings>>(new Setting<MainSettings>(new MainSettings(serverUrl)))
    .AddTelvalorHttpServices()
    .BuildServiceProvider();

TokenInfo? token;
try
{
    token = await services.GetRequiredService<IAuthorizationService>().Authorize(serverUrl, args[1], args[2]);
}
catch (HttpRequestException e)
{
    token = null;
    Console.Error.WriteLine($"Sign-in failed: {e.Message}");
}
if (token is null)
{
    Console.Error.WriteLine("Wrong login or password, or the sign-in server gave no token.");
    return 1;
}

var settings = services.GetRequiredService<ISetting<MainSettings>>();
// Stores a copy of the settings holding both tokens, keeping the server URL and timeout;
// subscribers to Value receive the new record.
settings.Write(settings.LastValue with { AccessToken = token.AccessToken, RefreshToken = token.RefreshToken });

var tree = (await services.GetRequiredService<IHierarchyService>().GetAsync()).ToList();
var names = tree.Select(x => x.Name).ToHashSet();
// A root is an item whose ParentName is null or names no item in the list, so orphans also print
// at depth 0.
foreach (var root in tree.Where(x => !names.Contains(x.ParentName ?? string.Empty)))
{
    Print(root, 0);
}
return 0;

// Each level indents two spaces, so depth 2 prints four. Every call scans the whole list for
// children.
void Print(HierarchyItemDetails item, int depth)
{
    Console.WriteLine($"{new string(' ', depth * 2)}{item.DisplayName} [{item.Type}]");
    foreach (var child in tree.Where(x => x.ParentName == item.Name))
    {
        Print(child, depth + 1);
    }
}
