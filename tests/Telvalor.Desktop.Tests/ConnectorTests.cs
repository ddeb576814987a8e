/*
 * Tests the client's connector, discovery and ETL services against a stub server, seeded with
 * device tags, connector states or running instances where a test needs them, plus one server-free
 * test of the configuration mapping. Private helpers build fixed definitions that tests vary only
 * by name or redundancy.
 */
using System.Globalization;
using Telvalor.Core.Api.Contracts.Connector;
using Telvalor.Core.Api.Contracts.Connector.Get;
using Telvalor.Core.Api.Contracts.Connector.Post;
using Telvalor.Core.Api.Contracts.Discovery.Connectors;
using Telvalor.Core.Api.Contracts.Etl.Get;
using Telvalor.Desktop.Localization;
using Telvalor.Desktop.Services.Connector;
using Telvalor.Desktop.Services.Discovery;
using Telvalor.Desktop.Services.Etl;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Tests;

public class ConnectorTests
{
    /// <summary>
    /// Fixed UTC start of the one-day ETL window the Etl helper builds.
    /// </summary>
    private static readonly DateTime From = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    [Fact]
    public async Task Connector_is_created_read_with_embedded_variables_updated_with_tagged_variables_and_deleted()
    {
        // Pins the UI culture, so the localized names compared below do not depend on the
        // machine's culture.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var connectors = server.Get<IConnectorService>();
        var configuration = Configuration(new RedundancyConfigurationDefinition(RedundancyModel.ActivePassive, TimeSpan.FromSeconds(30), "10.0.0.4:5000"));

        var created = await connectors.CreateAsync(Connector("boiler-plc", configuration));
        var read = await connectors.GetAsync("boiler-plc", CancellationToken.None);

        Assert.Equal("admin", created.CreatedBy);
        // The configuration is checked part by part: a timing, the connection parameters by
        // content and the nested redundancy settings.
        Assert.Equal(configuration.UpdatePeriod, read.ConnectorConfiguration.UpdatePeriod);
        Assert.Equal(configuration.ConnectionParams, read.ConnectorConfiguration.ConnectionParams);
        Assert.Equal(configuration.RedundancyConfiguration, read.ConnectorConfiguration.RedundancyConfiguration);
        // The read connector gains embedded variables the definition never had, among them
        // _TagsCount with its localized name.
        Assert.Contains(read.EmbeddedVariables, v => v.Name == "_TagsCount" && v.DisplayName == Translation.Connector_Embedded_TagsCount);

        var tagged = new TaggedVariableDefinition("40001", "Pressure", "Pressure", "boiler-plc", "Double", new(), true, true, 0.5);
        // A with-copy of what was read, so the update sends everything back with only the display
        // name and tagged variables changed.
        await connectors.UpdateAsync(read with { DisplayName = "Boiler PLC", TaggedVariables = [tagged] });
        var updated = await connectors.GetAsync("boiler-plc", CancellationToken.None);

        Assert.Equal("Boiler PLC", updated.DisplayName);
        var variable = Assert.Single(updated.TaggedVariables);
        Assert.Equal((tagged.TagId, tagged.Name, tagged.ValueDeadBand), (variable.TagId, variable.Name, variable.ValueDeadBand));

        await connectors.DeleteAsync("boiler-plc");
        Assert.Null(await connectors.GetAsync("boiler-plc", CancellationToken.None));
    }

    [Fact]
    public async Task Connector_tags_are_uploaded_and_browsed_into_the_available_tags_and_uploading_needs_write_connector()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        var seed = TestServer.DefaultSeed();
        seed.ConnectorDeviceTags["boiler-plc"] = [new UploadTagInfoDto("40001", "Pressure", "Numeric"), new UploadTagInfoDto("50001", "Mode", "String")];
        await using var server = await TestServer.StartAsync(seed);
        await server.SignInAsync();
        var connectors = server.Get<IConnectorService>();

        await connectors.UploadTags("boiler-plc", [new TagInfo("90001", "Alarm", "Boolean", string.Empty)]);
        // Uploading alone starts no browse: the browsing status stays null until BrowseTags.
        Assert.Null(await connectors.GetBrowsingStatus("boiler-plc"));
        await connectors.BrowseTags("boiler-plc");
        var status = await connectors.GetBrowsingStatus("boiler-plc");
        var tags = await connectors.GetAvailableTags("boiler-plc", CancellationToken.None);

        Assert.Equal("Completed", status.Status);
        // Browsed and uploaded tags land in one list, each marked with its origin; the uploaded
        // tag of type Boolean is expected with the undefined type. Sorting by tag id keeps the
        // listing order out of the check.
        Assert.Equal(
            [
                ("40001", "Browsed", Translation.Connector_TagType_Numeric), ("50001", "Browsed", Translation.Connector_TagType_String),
                ("90001", "Uploaded", Translation.Connector_TagType_Undefined)
            ],
            tags.Select(t => (t.TagId, t.Origin, t.LocalizedTagType)).OrderBy(t => t.TagId));

        await server.SignInAsync("reader", "reader");
        // Uploading needs the write-connector right even with an empty list, so the reader is
        // refused.
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => connectors.UploadTags("boiler-plc", []));
    }

    [Fact]
    public async Task Connector_status_is_given_for_one_connector_and_for_the_list()
    {
        var seed = TestServer.DefaultSeed();
        // Only boiler-plc gets a seeded state; pump-opc, with none, must report Unknown.
        seed.ConnectorStates["boiler-plc"] = "Healthy";
        await using var server = await TestServer.StartAsync(seed);
        await server.SignInAsync();
        var connectors = server.Get<IConnectorService>();
        await connectors.CreateAsync(Connector("boiler-plc", Configuration(null)));
        await connectors.CreateAsync(Connector("pump-opc", Configuration(null)));

        var status = await connectors.GetConnectorStatus("boiler-plc");
        var list = await connectors.GetConnectorsStatus(CancellationToken.None);

        Assert.Equal("Healthy", status.Status);
        Assert.Equal([new ConnectorStatusInfo("boiler-plc", "Healthy"), new ConnectorStatusInfo("pump-opc", "Unknown")], list.OrderBy(x => x.Name));
    }

    [Fact]
    public async Task Discovery_groups_running_instances_by_name_and_removes_a_connector()
    {
        var seed = TestServer.DefaultSeed();
        // boiler-plc runs twice. Traced through the expected result, a ConnectorInfo's first flag
        // is set when any instance of the name is true and its second when any is false:
        // boiler-plc gives true and true, pump-opc true and false, tank-modbus false and true.
        seed.RunningConnectors = [new("boiler-plc", true), new("boiler-plc", false), new("pump-opc", true), new("tank-modbus", false)];
        await using var server = await TestServer.StartAsync(seed);
        await server.SignInAsync();
        var discovery = server.Get<IDiscoveryService>();

        var found = await discovery.DiscoverConnectors(CancellationToken.None);
        await discovery.RemoveConnector("boiler-plc");
        var left = await discovery.DiscoverConnectors(CancellationToken.None);

        // found is compared unsorted, so the names must come in seed order, which here is also
        // alphabetical.
        Assert.Equal(
            [new ConnectorInfo("boiler-plc", true, true), new ConnectorInfo("pump-opc", true, false), new ConnectorInfo("tank-modbus", false, true)],
            found);
        // Removing boiler-plc removes both of its instances.
        Assert.Equal([new ConnectorInfo("pump-opc", true, false), new ConnectorInfo("tank-modbus", false, true)], left);
    }

    [Fact]
    public async Task Etl_is_created_read_with_embedded_variables_updated_and_deleted()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var etls = server.Get<IEtlService>();
        var definition = Etl("daily-load");

        var created = await etls.CreateAsync(definition);
        var read = await etls.GetAsync("daily-load", CancellationToken.None);

        Assert.Equal((definition.FromUtc, definition.ToUtc), (created!.FromUtc, created.ToUtc));
        // The read ETL must keep backoffs, batch settings, type, time window and configuration as
        // sent; backoffs and configuration compare by content.
        Assert.Equal(definition.Backoffs, read!.Backoffs);
        Assert.Equal((definition.BatchTime, definition.BatchSize, definition.EtlType), (read.BatchTime, read.BatchSize, read.EtlType));
        Assert.Equal((definition.FromUtc, definition.ToUtc), (read.FromUtc, read.ToUtc));
        Assert.Equal(definition.Config, read.Config);
        // Like connectors, a read ETL gains embedded variables, here _LoadedCount with its
        // localized name.
        Assert.Contains(read.EmbeddedVariables, v => v.Name == "_LoadedCount" && v.DisplayName == Translation.Etl_Embedded_LoadedCount);

        await etls.UpdateAsync(read with { BatchSize = 1000 });
        Assert.Equal(1000, (await etls.GetAsync("daily-load", CancellationToken.None))!.BatchSize);

        await etls.DeleteAsync("daily-load");
        Assert.Null(await etls.GetAsync("daily-load", CancellationToken.None));
    }

    [Fact]
    public async Task Etl_is_started_paused_and_stopped()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();
        var etls = server.Get<IEtlService>();
        await etls.CreateAsync(Etl("daily-load"));
        Assert.Equal(EtlStatus.Created, (await etls.GetStatus("daily-load"))!.Status);

        // The steps run in this order on one ETL, each paired with the status it must leave; after
        // each, the single status and the full list must agree, and the list holds just this ETL.
        foreach (var (run, status) in new (Func<string, Task>, EtlStatus)[]
                 {
                     (etls.Start, EtlStatus.Working), (etls.Pause, EtlStatus.Paused), (etls.Stop, EtlStatus.Stopped)
                 })
        {
            await run("daily-load");
            Assert.Equal(new EtlStatusInfo("daily-load", status), await etls.GetStatus("daily-load"));
            Assert.Equal([new EtlStatusInfo("daily-load", status)], await etls.GetStatus());
        }
        // An unknown ETL gives a null status, not an error.
        Assert.Null(await etls.GetStatus("no-such-etl"));
    }

    [Theory]
    [InlineData(RedundancyModel.ActiveActive, RedundancyModelDto.ActiveActive)]
    [InlineData(RedundancyModel.ActivePassive, RedundancyModelDto.ActivePassive)]
    [InlineData(null, null)]
    public void Connector_configuration_maps_the_redundancy_model_both_ways_and_a_missing_redundancy_stays_missing(
        RedundancyModel? model, RedundancyModelDto? dtoModel)
    {
        // A model builds a full redundancy configuration; null builds none, and the DTO's
        // redundancy must then be missing too.
        var definition = Configuration(model is { } m ? new RedundancyConfigurationDefinition(m, TimeSpan.FromSeconds(30), "10.0.0.4:5000") : null);

        var dto = definition.Map();

        Assert.Equal(dtoModel, dto.RedundancyConfiguration?.RedundancyModel);
        // Mapping the DTO back must give a definition equal to the one first mapped.
        Assert.Equal(definition, dto.Map());
    }

    private static ConnectorConfigurationDefinition Configuration(RedundancyConfigurationDefinition? redundancy) =>
        new(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(10), TimeSpan.FromDays(1), new() { ["host"] = "10.0.0.5" }, redundancy);

    private static ConnectorDefinition Connector(string name, ConnectorConfigurationDefinition configuration) =>
        new(name, name, "Boiler house controller", null, configuration, true, [], [], [], [], [], "", "", default, default);

    private static EtlDefinition Etl(string name) =>
        new(name, "Daily load", "Loads the day", TimeSpan.FromMinutes(5), 500, [TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(10)], "Sql",
            From, From.AddDays(1), new() { ["source"] = "db1" }, [], [], [], [], null, null, default, default);
}
