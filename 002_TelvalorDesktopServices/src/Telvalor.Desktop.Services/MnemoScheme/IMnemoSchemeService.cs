/*
 * Declares creation, lookup, update and deletion of MnemoSchemeDefinition items keyed by
 * mnemoscheme name. Only lookup takes a cancellation token.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.MnemoScheme
{
    public interface IMnemoSchemeService
    {
        Task<MnemoSchemeDefinition> CreateAsync(MnemoSchemeDefinition definition);

        Task DeleteAsync(string mnemoSchemeName);

        Task<MnemoSchemeDefinition> GetAsync(string mnemoSchemeName, CancellationToken cancellationToken);

        Task<UpdateResult> UpdateAsync(MnemoSchemeDefinition definition);
    }
}
