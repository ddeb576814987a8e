using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvalor.Core.Api.Contracts.Etl.Get;
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Etl;

/// <summary>
/// Error handling differs by member in EtlService. Status and get calls return empty or null,
/// Start, Stop and Pause only log, and UpdateAsync and DeleteAsync rethrow.
/// </summary>
public interface IEtlService
{
    /// <summary>Gets the status of every etl</summary>
    Task<IReadOnlyList<EtlStatusInfo>> GetStatus();

    /// <summary>Gets the status of the etl, null when unknown</summary>
    Task<EtlStatusInfo?> GetStatus(string etlName);

    /// <summary>Starts the etl</summary>
    Task Start(string etlName);

    /// <summary>Stops the etl</summary>
    Task Stop(string etlName);

    /// <summary>Pauses the etl</summary>
    Task Pause(string etlName);

    /// <summary>Gets the etl definition</summary>
    Task<EtlDefinition?> GetAsync(string name, CancellationToken cancellationToken);

    /// <summary>Creates the etl</summary>
    Task<EtlDefinition?> CreateAsync(EtlDefinition definition);

    /// <summary>Updates the etl</summary>
    Task<UpdateResult> UpdateAsync(EtlDefinition definition);

    /// <summary>Deletes the etl</summary>
    Task DeleteAsync(string name);
}
