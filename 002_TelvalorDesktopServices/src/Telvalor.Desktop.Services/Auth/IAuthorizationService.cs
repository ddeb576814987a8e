/*
 * Contract for password login, for getting a current access token per server and for checking JWT
 * expiry.
 */
using System.Threading.Tasks;

namespace Telvalor.Desktop.Services.Auth;

public interface IAuthorizationService
{
    Task<TokenInfo?> Authorize(string serverUrl, string login, string password);
    Task<string?> GetAccessToken(string serverUrl);
    bool IsTokenExpired(string token);
}
