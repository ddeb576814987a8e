/*
 * Holds the server address, a token pair and the request timeout. Authorization is required when
 * either token is null or whitespace.
 */
namespace Telvalor.Desktop.Settings;

public record MainSettings(
    string ServerUrl,
    string AccessToken = "",
    string RefreshToken = "",
    int RequestTimeoutSeconds = 100)
{
    public bool RequireAuthorization() => string.IsNullOrWhiteSpace(AccessToken) || string.IsNullOrWhiteSpace(RefreshToken);
}
