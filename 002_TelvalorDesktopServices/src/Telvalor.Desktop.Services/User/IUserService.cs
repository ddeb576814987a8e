/*
 * Declares fetching the list of user names.
 */
namespace Telvalor.Desktop.Services.User;

public interface IUserService
{
    Task<IReadOnlyList<string>> GetUserNames();
}
