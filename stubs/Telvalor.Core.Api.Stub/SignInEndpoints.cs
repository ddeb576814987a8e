// Part of the PIMS server stand-in: the sign-in server (authority, OpenID Connect token endpoint) and the user list.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;
using Telvalor.Core.Api.Contracts.Auth.IdentityProvider;
using Telvalor.Core.Api.Contracts.User;

namespace Telvalor.Core.Api.Stub;

public class Tokens(TimeSpan accessTokenLifetime)
{
    public const string Access = "access";
    public const string Refresh = "refresh";

    private readonly SymmetricSecurityKey _key = new(RandomNumberGenerator.GetBytes(32));
    private readonly JwtSecurityTokenHandler _handler = new() { MapInboundClaims = false };

    public object Issue(SeedUser user) => new Dictionary<string, string>
    {
        ["access_token"] = Write(accessTokenLifetime, Access,
        [
            new("email_verified", "true", ClaimValueTypes.Boolean),
            new("preferred_username", user.UserName),
            new("given_name", user.GivenName),
            new("family_name", user.FamilyName),
            new("email", user.Email),
            .. user.Roles.Select(role => new Claim("roles", role))
        ]),
        ["refresh_token"] = Write(TimeSpan.FromDays(1), Refresh, [new("preferred_username", user.UserName)])
    };

    public ClaimsPrincipal? Validate(string token, string type)
    {
        try
        {
            var user = _handler.ValidateToken(token, new TokenValidationParameters
            {
                IssuerSigningKey = _key,
                ValidateIssuer = false,
                ValidateAudience = false
            }, out _);
            return user.FindFirst("typ")?.Value == type ? user : null;
        }
        catch (SecurityTokenException)
        {
            return null;
        }
    }

    private string Write(TimeSpan lifetime, string type, IEnumerable<Claim> claims) =>
        _handler.WriteToken(new JwtSecurityToken(
            claims: claims.Append(new Claim("typ", type)).Append(new Claim("jti", Guid.NewGuid().ToString())),
            expires: DateTime.UtcNow + lifetime,
            signingCredentials: new SigningCredentials(_key, SecurityAlgorithms.HmacSha256)));
}

public static partial class Endpoints
{
    private const string Authority = "auth/realms/pims";

    public static void MapSignIn(this WebApplication app)
    {
        app.MapGet("identity", (HttpContext http) =>
            new GetIdentityResponse($"{http.Request.Scheme}://{http.Request.Host}/{Authority}"));
        app.MapGet(Authority, () => Results.Ok());
        app.MapPost(Authority + "/protocol/openid-connect/token", async (HttpRequest request, Seed seed, Tokens tokens) =>
        {
            var form = await request.ReadFormAsync();
            // Any grant_type other than refresh_token is treated here as a password grant, whereas
            // an OAuth 2.0 token endpoint rejects unknown grant types with unsupported_grant_type.
            var userName = form["grant_type"] == "refresh_token"
                ? tokens.Validate(form["refresh_token"].ToString(), Tokens.Refresh)?.FindFirst("preferred_username")?.Value
                : seed.Users.FirstOrDefault(x => x.UserName == form["username"] && x.Password == form["password"])?.UserName;
            var user = seed.Users.FirstOrDefault(x => x.UserName == userName);
            // Bad credentials give a bare 401 here, while OAuth 2.0 answers with 400 and
            // invalid_grant. Its success body also requires token_type, which Issue omits.
            return user is null ? Results.Unauthorized() : Results.Json(tokens.Issue(user));
        });
        app.MapGet("users", (Seed seed) => new GetUsersListResponse(seed.Users.Select(x => new UserDto(x.UserName)).ToArray()));
    }
}
