/*
 * Declares simulator definition calls by name; only GetAsync is cancellable, and updates report an
 * UpdateResult rather than the definition.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Simulator
{
    public interface ISimulatorService
    {
        Task<SimulatorDefinition> GetAsync(string name, CancellationToken cancellationToken);

        Task<SimulatorDefinition> CreateAsync(SimulatorDefinition definition);

        Task<UpdateResult> UpdateAsync(SimulatorDefinition definition);

        Task DeleteAsync(string name);
    }
}
