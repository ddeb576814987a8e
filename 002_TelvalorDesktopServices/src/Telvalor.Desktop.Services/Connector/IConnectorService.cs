/*
 * Declares connector operations keyed by connector name: listing available tags, starting a tag
 * browse and polling its status, reading connector status, and uploading chosen tags.
 * GetConnectorsStatus takes no name. The last four members create, read, update and delete
 * ConnectorDefinition items.
 */
using Telvalor.Core.Api.Contracts.Connector.Get;
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Connector;

public interface IConnectorService
{
    Task<TagInfo[]> GetAvailableTags(string connectorName, CancellationToken cancellationToken);

    Task BrowseTags(string connectorName);

    Task<GetBrowsingStatusResponse> GetBrowsingStatus(string connectorName);

    Task<GetConnectorStatusResponse> GetConnectorStatus(string connectorName);

    Task UploadTags(string connectorName, IReadOnlyList<TagInfo> tags);

    Task<ConnectorStatusInfo[]> GetConnectorsStatus(CancellationToken cancellationToken);

    Task<ConnectorDefinition> GetAsync(string name, CancellationToken cancellationToken);

    Task<ConnectorDefinition> CreateAsync(ConnectorDefinition definition);

    Task<UpdateResult> UpdateAsync(ConnectorDefinition definition);

    Task DeleteAsync(string name);
}
