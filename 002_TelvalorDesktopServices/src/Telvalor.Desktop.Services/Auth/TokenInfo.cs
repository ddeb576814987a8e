/*
 * Token pair plus each token's decoded expiry, used to decide when to refresh.
 */
namespace Telvalor.Desktop.Services.Auth;

using System;

public sealed record TokenInfo(string AccessToken, DateTime AccessTokenExpiresOn, string RefreshToken, DateTime RefreshTokenExpiresOn);
