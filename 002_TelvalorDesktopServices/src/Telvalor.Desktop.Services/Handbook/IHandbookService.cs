/*
 * Declares handbook trees passed as root nodes: filtered listing, lookup by name (which may be
 * null) and creation. Update and deletion report success as bool.
 */
using Telvalor.Core.Api.Contracts.Handbook;

namespace Telvalor.Desktop.Services.Handbook;

public interface IHandbookService
{
    Task<IReadOnlyList<HandbookNodeDto>> GetHandbooks(string filter, CancellationToken cancellationToken);
    Task<HandbookNodeDto?> GetHandbook(string name, CancellationToken cancellationToken);
    Task<HandbookNodeDto?> CreateHandbook(HandbookNodeDto root);
    Task<bool> UpdateHandbook(HandbookNodeDto root);
    Task<bool> DeleteHandbook(string name);
}
