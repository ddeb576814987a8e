/*
 * Declares adding and removing named members of a scope. Also declares creation, lookup, update
 * and deletion of ScopeDefinition items by name.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Scope;

public interface IScopeService
{
    Task RemoveMember(string scopeName, string memberName);

    Task AddMember(string scopeName, string memberName);

    Task<ScopeDefinition> GetAsync(string name, CancellationToken cancellationToken);

    Task<ScopeDefinition> CreateAsync(ScopeDefinition definition);

    Task<UpdateResult> UpdateAsync(ScopeDefinition definition);

    Task DeleteAsync(string name);
}
