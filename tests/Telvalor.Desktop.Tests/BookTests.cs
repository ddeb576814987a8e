/*
 * Checks the client's attribute, handbook, permission, alarm and backup services against a stub
 * server per test, signed in as admin unless a test signs in as another user, reading each change
 * back from the server. The last test drives the backup file service alone on a temporary file.
 */
using System.Text.Json;
using Telvalor.Core.Api.Contracts.Attributes;
using Telvalor.Core.Api.Contracts.Handbook;
using Telvalor.Core.Api.Stub;
using Telvalor.Desktop.Services.Alarm;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Backup;
using Telvalor.Desktop.Services.Handbook;
using Telvalor.Desktop.Services.Permission;

namespace Telvalor.Desktop.Tests;

public class BookTests
{
    [Fact]
    public async Task Attributes_are_created_listed_updated_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var attributes = server.Get<IAttributesService>();

        var created = await attributes.CreateAttribute(new AttributeDto("diameter", "Диаметр", "Number", ""));
        await attributes.CreateAttribute(new AttributeDto("material", "Material", "HandbookValue", "materials"));
        Assert.Equal(new AttributeDto("diameter", "Диаметр", "Number", ""), created);
        // Names are sorted first, so the check does not rest on the server's listing order.
        Assert.Equal(["diameter", "material"], (await attributes.GetAttributes()).Select(x => x.Name).Order());

        // Every field but the name changes, so the listing must show the update applied in full,
        // matched by name.
        Assert.True(await attributes.UpdateAttribute(new AttributeDto("diameter", "Inner diameter", "Text", "sizes")));
        Assert.Contains(new AttributeDto("diameter", "Inner diameter", "Text", "sizes"), await attributes.GetAttributes());

        Assert.True(await attributes.DeleteAttribute("diameter"));
        Assert.Equal(["material"], (await attributes.GetAttributes()).Select(x => x.Name));
        // Deleting a name that is already gone gives false, not an exception.
        Assert.False(await attributes.DeleteAttribute("diameter"));
    }

    [Fact]
    public async Task Handbook_trees_are_created_filtered_read_updated_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var handbooks = server.Get<IHandbookService>();
        var units = Node("units", "", Node("length", "", Node("m", "метр"), Node("mm", "миллиметр")), Node("mass", "", Node("kg", "килограмм")));

        Assert.Equal(Json(units), Json(await handbooks.CreateHandbook(units)));
        await handbooks.CreateHandbook(Node("materials", "", Node("steel", "Steel")));

        // The filter is a substring of the name: unit finds units but not materials, and an empty
        // filter gives both.
        Assert.Equal(["units"], (await handbooks.GetHandbooks("unit", CancellationToken.None)).Select(x => x.Name));
        Assert.Equal(2, (await handbooks.GetHandbooks("", CancellationToken.None)).Count);
        Assert.Equal(Json(units), Json(await handbooks.GetHandbook("units", CancellationToken.None)));

        // The new tree drops mass and the m and mm leaves, and the read-back must equal it, so an
        // update replaces the tree instead of merging.
        var changed = Node("units", "", Node("length", "", Node("km", "километр")));
        Assert.True(await handbooks.UpdateHandbook(changed));
        Assert.Equal(Json(changed), Json(await handbooks.GetHandbook("units", CancellationToken.None)));

        Assert.True(await handbooks.DeleteHandbook("units"));
        Assert.Null(await handbooks.GetHandbook("units", CancellationToken.None));
        // A deleted and a never-created handbook both read as null.
        Assert.Null(await handbooks.GetHandbook("missing", CancellationToken.None));
    }

    [Fact]
    public async Task Permissions_are_added_listed_by_user_and_deleted()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var permissions = server.Get<IPermissionService>();

        var added = await permissions.Add("reader", "boiler", "read");
        await permissions.Add("admin", "boiler", "write");
        await permissions.Add("reader", "pump", "write");

        // The issuer is the signed-in admin, not the user the permission is given to.
        Assert.Equal(("reader", "boiler", "read", "admin"), (added!.UserName, added.ObjectName, added.Permission, added.Issuer));
        // IssuedAt must fall within the minute before the assertion, on the UTC clock.
        Assert.InRange(added.IssuedAt, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
        Assert.Equal(3, (await permissions.Get()).Count);
        Assert.Equal(["boiler/read", "pump/write"], (await permissions.Get("reader")).Select(x => $"{x.ObjectName}/{x.Permission}").Order());

        await permissions.Delete("reader", "boiler", "read");
        Assert.Equal(["pump"], (await permissions.Get("reader")).Select(x => x.ObjectName));
        Assert.Equal(2, (await permissions.Get()).Count);
    }

    [Fact]
    public async Task Alarms_of_an_object_are_the_seed_alarms_and_need_read_alarms()
    {
        var seed = TestServer.DefaultSeed();
        // An extra user holding only read_books, without read_alarms, put into the seed the server
        // starts from.
        seed.Users.Add(new SeedUser("viewer", "viewer", "Vera", "Viewer", "viewer@telvalor.local", ["read_books"]));
        await using var server = await TestServer.StartAsync(seed);
        await server.SignInAsync();
        var alarms = server.Get<IAlarmsService>();

        var boiler = await alarms.GetAlarms("boiler");

        // Boiler must get exactly the seed's alarms, and an object without seed alarms an empty
        // list rather than null.
        Assert.Equal(seed.Alarms["boiler"], boiler!.Alarms);
        Assert.Empty((await alarms.GetAlarms("valve"))!.Alarms);
        await server.SignInAsync("viewer", "viewer");
        // The service taken under admin now calls as viewer, and the missing right surfaces as
        // UnauthorizedAccessException.
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => alarms.GetAlarms("boiler"));
    }

    [Fact]
    public async Task A_server_backup_brings_the_old_state_back_and_a_corrupted_one_fails_with_its_errors()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var attributes = server.Get<IAttributesService>();
        var backups = server.Get<IBackupService>();
        await attributes.CreateAttribute(new AttributeDto("diameter", "Диаметр", "Number", ""));

        var backup = await backups.CreateBackupAsync();
        await attributes.DeleteAttribute("diameter");
        await attributes.CreateAttribute(new AttributeDto("length", "Length", "Number", ""));
        // Applying restores the state of the backup in full: length, created later, must vanish,
        // not only diameter come back.
        var applied = await backups.ApplyBackupAsync(backup);

        // The backup's version is the stub server's assembly version.
        Assert.Equal(typeof(Store).Assembly.GetName().Version!.ToString(), backup.Version);
        Assert.True(applied.IsSuccessful);
        Assert.Empty(applied.Errors);
        Assert.Equal(["diameter"], (await attributes.GetAttributes()).Select(x => x.Name));

        // Dropping the last three characters truncates the data; applying it must report errors
        // and leave the attributes as they were.
        var corrupted = await backups.ApplyBackupAsync(backup with { Data = backup.Data[..^3] });

        Assert.False(corrupted.IsSuccessful);
        Assert.NotEmpty(corrupted.Errors);
        Assert.Equal(["diameter"], (await attributes.GetAttributes()).Select(x => x.Name));
    }

    [Fact]
    public async Task A_backup_file_round_trips_version_and_data_and_a_file_without_a_backup_throws()
    {
        var files = new BackupFileService();
        var path = Path.GetTempFileName();
        var backup = new BackupInfoModel("1.2.3.0", """{"attributes":{"diameter":{"displayName":"Диаметр"}}}""");

        await files.SaveBackupFile(backup, path);

        Assert.Equal(backup, await files.ReadBackup(path));
        // The Cyrillic text must be in the file as written, not escaped.
        Assert.Contains("Диаметр", await File.ReadAllTextAsync(path));
        // "null" is valid JSON yet holds no backup, and the other text is no JSON at all; reading
        // either must throw.
        foreach (var content in new[] { "null", "no backup here" })
        {
            await File.WriteAllTextAsync(path, content);
            await Assert.ThrowsAnyAsync<Exception>(() => files.ReadBackup(path));
        }
        File.Delete(path);
    }

    private static HandbookNodeDto Node(string name, string value, params HandbookNodeDto[] children) => new(name, value, children);

    /// <summary>
    /// Serializing compares whole trees by content, child arrays and every level included.
    /// </summary>
    private static string Json(HandbookNodeDto? node) => JsonSerializer.Serialize(node);
}
