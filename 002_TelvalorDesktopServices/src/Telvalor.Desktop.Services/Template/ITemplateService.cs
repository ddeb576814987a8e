/*
 * Declares lookup, creation, update and deletion of TemplateDefinition items by name. Lookup and
 * creation may yield null.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Template;

public interface ITemplateService
{
    Task<TemplateDefinition?> GetAsync(string name, CancellationToken cancellationToken);

    Task<TemplateDefinition?> CreateAsync(TemplateDefinition definition);

    Task<UpdateResult> UpdateAsync(TemplateDefinition definition);

    Task DeleteAsync(string name);
}
