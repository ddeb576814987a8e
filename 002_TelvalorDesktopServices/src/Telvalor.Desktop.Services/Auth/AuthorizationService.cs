/*
 * Gets and refreshes OpenID Connect tokens for a server and keeps the current token pair in
 * memory, in step with the settings. Authorize and GetAccessToken both ask the server's identity
 * endpoint for an authority URL first. They then post form-encoded grants to that authority's
 * token endpoint through the shared HttpClient. A settings subscription made in the constructor
 * updates the request timeout and token state for each published settings value, and
 * GetAccessToken writes refreshed tokens back into settings. Expiry checks decode JWTs without
 * validating them and treat tokens as expired 30 seconds early.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Exceptions;
using Telvalor.Desktop.Settings;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Threading.Tasks;

namespace Telvalor.Desktop.Services.Auth;

public class AuthorizationService : IAuthorizationService, IDisposable
{
    private readonly HttpClient _httpClient;
    private readonly ISetting<MainSettings> _settings;
    private readonly ILogger<AuthorizationService> _logger;
    /// <summary>
    /// Settings subscription; Dispose releases it so the callback stops changing this instance.
    /// </summary>
    private readonly IDisposable _cleanUp;
    /// <summary>
    /// Decoded current token pair; null while settings require authorization or before any stored
    /// tokens are decoded.
    /// </summary>
    private TokenInfo? _currentTokenInfo;
    /// <summary>
    /// Margin added to the current time in every expiry check, so a token counts as expired 30
    /// seconds before its exp claim.
    /// </summary>
    private readonly TimeSpan _delta = TimeSpan.FromSeconds(30);
    /// <summary>
    /// Per-request timeout; 100 seconds until the first settings value replaces it with
    /// RequestTimeoutSeconds.
    /// </summary>
    private TimeSpan _requestTimeout = TimeSpan.FromSeconds(100);

    public AuthorizationService(HttpClient httpClient, ISetting<MainSettings> settings, ILogger<AuthorizationService> logger)
    {
        _httpClient = httpClient;
        _settings = settings;
        _logger = logger;
        _cleanUp = settings.Value.Subscribe(settings =>
        {
            _requestTimeout = TimeSpan.FromSeconds(settings.RequestTimeoutSeconds);
            // When settings demand a fresh login, drop the token pair; otherwise decode the stored
            // access and refresh tokens.
            _currentTokenInfo = settings.RequireAuthorization() ? null : GetTokenInfo(settings.AccessToken, settings.RefreshToken);
        });
    }

    /// <summary>
    /// Authority lookup, reachability check, then a password grant. Returns null if the authority
    /// or either token is missing; HTTP error statuses and timeouts surface as exceptions.
    /// </summary>
    public async Task<TokenInfo?> Authorize(string serverUrl, string login, string password)
    {
        var authority = await GetAuthorityUrl(serverUrl);
        if (string.IsNullOrWhiteSpace(authority))
        {
            _logger.LogError("Authority url is missing");
            return null;
        }
        // Only a failed or timed-out request gives false here; bad credentials instead reach the
        // token call, whose EnsureSuccessStatusCode throws.
        if (!await CheckAuthorizationServerAccessibility(authority))
        {
            throw new AuthorizationServerUnavailableException();
        }

        var url = authority.AppendPathSegments("protocol", "openid-connect", "token");
        var token = await GetToken(url, login, password);

        if (!IsValidToken(token))
        {
            return null;
        }
        // The new pair is only returned; this method neither sets _currentTokenInfo nor writes
        // settings.
        return GetTokenInfo(token.AccessToken!, token.RefreshToken!);
    }

    public async Task<string?> GetAccessToken(string serverUrl)
    {
        // If the subscription left no pair but settings hold usable tokens, decode them now.
        if (_currentTokenInfo is null && !_settings.LastValue.RequireAuthorization())
        {
            _currentTokenInfo = GetTokenInfo(_settings.LastValue.AccessToken, _settings.LastValue.RefreshToken);
        }
        if (_currentTokenInfo is null)
        {
            return null;
        }

        // Example: with an access token expiring 12:00:00 UTC, at 11:59:35 now becomes 12:00:05,
        // which is past expiry, so a refresh is attempted.
        var now = DateTime.UtcNow + _delta;
        // A refresh happens only while the refresh token is still valid; otherwise the stored
        // access token is returned unchanged.
        if (now > _currentTokenInfo.AccessTokenExpiresOn && now < _currentTokenInfo.RefreshTokenExpiresOn)
        {
            var authority = await GetAuthorityUrl(serverUrl);
            if (string.IsNullOrWhiteSpace(authority))
            {
                _logger.LogError("Authority url is missing");
                return null;
            }

            var url = authority.AppendPathSegments("protocol", "openid-connect", "token");
            var token = await GetToken(url, _currentTokenInfo.RefreshToken);

            if (!IsValidToken(token))
            {
                return null;
            }
            // Persists the new pair through a with-copy of the last settings, so every other
            // setting keeps its value.
            _settings.Write(_settings.LastValue with
            {
                AccessToken = token.AccessToken,
                RefreshToken = token.RefreshToken
            });
        }
        return _currentTokenInfo.AccessToken;
    }

    /// <summary>
    /// Any HTTP response, even an error status, counts as reachable because the status is never
    /// checked; exceptions and the timeout cancellation return false.
    /// </summary>
    private async Task<bool> CheckAuthorizationServerAccessibility(string authorizationServerUrl)
    {
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Get, authorizationServerUrl);
            using var cts = new System.Threading.CancellationTokenSource();
            cts.CancelAfter(_requestTimeout);
            await _httpClient.SendAsync(request, cts.Token);
			return true;
		}
		catch
        {
			return false;
		}
	}


    /// <summary>
    /// Reads the exp claim without a signature check and applies the same 30-second margin. Throws
    /// if the string is not a readable JWT.
    /// </summary>
    public bool IsTokenExpired(string token)
    {
        var jwt = new JwtSecurityTokenHandler();
        var decodedValue = jwt.ReadJwtToken(token);

        return DateTime.UtcNow + _delta > decodedValue.ValidTo;
    }

    private bool IsValidToken(Token token)
    {
        if (token is null)
        {
            _logger.LogError("Unable to get token info");
            return false;
        }

        if (string.IsNullOrWhiteSpace(token.AccessToken))
        {
            _logger.LogError("Access token is missing");
            return false;
        }

        if (string.IsNullOrWhiteSpace(token.RefreshToken))
        {
            _logger.LogError("Refresh token is missing");
            return false;
        }
        return true;
    }

    /// <summary>
    /// GETs serverUrl/identity and returns its Authority field. It throws on a non-success status
    /// or a timeout and returns null if the body deserializes to null.
    /// </summary>
    private async Task<string?> GetAuthorityUrl(string serverUrl)
    {
        var url = serverUrl.AppendPathSegment("identity");
        using var cts = new System.Threading.CancellationTokenSource();
        cts.CancelAfter(_requestTimeout);
        using var response = await _httpClient.GetAsync(url, cts.Token);
        response.EnsureSuccessStatusCode();

        var identityResponse = await Serialization.Deserialize<Core.Api.Contracts.Auth.IdentityProvider.GetIdentityResponse>(response.Content);
        return identityResponse?.Authority;
    }

    /// <summary>
    /// Resource-owner password grant. The offline_access scope asks the provider for a refresh
    /// token that GetAccessToken can later use.
    /// </summary>
    private async Task<Token?> GetToken(Flurl.Url authUrl, string login, string password)
    {
        var items = new List<KeyValuePair<string, string>>
        {
            new("client_id", "pims-client"),
            new("grant_type", "password"),
            new("scope", "openid profile core-application offline_access"),
            new("username", login),
            new("password", password)
        };

        var req = new HttpRequestMessage(HttpMethod.Post, authUrl)
        {
            Content = new FormUrlEncodedContent(items)
        };
        using var cts = new System.Threading.CancellationTokenSource();
        cts.CancelAfter(_requestTimeout);
        using var res = await _httpClient.SendAsync(req, cts.Token);
        res.EnsureSuccessStatusCode();

        return await Serialization.Deserialize<Token>(res.Content);
    }

    /// <summary>
    /// Refresh-token grant against the same endpoint; the response's new pair replaces both stored
    /// tokens.
    /// </summary>
    private async Task<Token?> GetToken(Flurl.Url authUrl, string refreshToken)
    {
        var items = new List<KeyValuePair<string, string>>
        {
            new("client_id", "pims-client"),
            new("grant_type", "refresh_token"),
            new("scope", "openid profile core-application"),
            new("refresh_token", refreshToken)
        };

        var req = new HttpRequestMessage(HttpMethod.Post, authUrl)
        {
            Content = new FormUrlEncodedContent(items)
        };
        using var cts = new System.Threading.CancellationTokenSource();
        cts.CancelAfter(_requestTimeout);
        using var res = await _httpClient.SendAsync(req, cts.Token);
        res.EnsureSuccessStatusCode();

        return await Serialization.Deserialize<Token>(res.Content);
    }

    /// <summary>
    /// Decodes both tokens only to read their expiry times, so the refresh token must also be a JWT
    /// or this throws.
    /// </summary>
    private static TokenInfo GetTokenInfo(string accessToken, string refreshToken)
    {
        var handler = new JwtSecurityTokenHandler();
        var accessTokenDecoded = handler.ReadJwtToken(accessToken);
        var refreshTokenDecoded = handler.ReadJwtToken(refreshToken);

        return new TokenInfo(accessToken, accessTokenDecoded.ValidTo, refreshToken, refreshTokenDecoded.ValidTo);
    }

    public void Dispose() => _cleanUp.Dispose();
}
