/*
 * An interface that declares no members, so implementers need supply nothing.
 */
namespace Telvalor.Desktop.Services.History;

public interface IHistoryService
{
}
