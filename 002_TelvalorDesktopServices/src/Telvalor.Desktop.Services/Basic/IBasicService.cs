/*
 * Declares lookup, creation, update and deletion of BasicDefinition items by name. Lookup and
 * creation may yield null.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Basic;

public interface IBasicService
{
    Task<BasicDefinition?> GetAsync(string name, CancellationToken cancellationToken);

    Task<BasicDefinition?> CreateAsync(BasicDefinition definition);

    Task<UpdateResult> UpdateAsync(BasicDefinition definition);

    Task DeleteAsync(string name);
}
