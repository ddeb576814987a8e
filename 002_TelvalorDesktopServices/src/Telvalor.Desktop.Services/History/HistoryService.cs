/*
 * HistoryService implements IHistoryService, and its body declares no members.
 */
namespace Telvalor.Desktop.Services.History;

public class HistoryService : IHistoryService
{
}
