/*
 * Access and refresh token pair read from a token endpoint's JSON, mapped from its snake_case
 * property names.
 */
namespace Telvalor.Desktop.Services.Auth;

using System.Text.Json.Serialization;

public sealed record Token
{
    [JsonPropertyName("access_token")]
    public string? AccessToken { get; init; }

    [JsonPropertyName("refresh_token")]
    public string? RefreshToken { get; init; }
}
