/*
 * Drives the client's sign-in, token refresh, role and user-list services against a stub server
 * started and disposed per test; each test signs in, then takes its services from that server.
 */
using Telvalor.Desktop.Services.Auth;
using Telvalor.Desktop.Services.Basic;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Settings;

namespace Telvalor.Desktop.Tests;

public class AuthTests
{
    [Fact]
    public async Task Sign_in_gives_the_token_pair_with_its_expiry_and_a_wrong_password_fails()
    {
        // 3600 seconds puts the access expiry 60 minutes ahead; a minute of slack each way covers
        // the time between issuing and asserting.
        await using var server = await TestServer.StartAsync(accessTokenLifetimeSeconds: 3600);
        var auth = server.Get<IAuthorizationService>();

        var token = await auth.Authorize(server.Url, "admin", "admin");

        Assert.NotNull(token);
        Assert.InRange(token.AccessTokenExpiresOn, DateTime.UtcNow.AddMinutes(59), DateTime.UtcNow.AddMinutes(61));
        Assert.InRange(token.RefreshTokenExpiresOn, DateTime.UtcNow.AddHours(23), DateTime.UtcNow.AddHours(25));
        Assert.False(auth.IsTokenExpired(token.AccessToken));
        // A wrong password fails by exception, not with a null token.
        await Assert.ThrowsAsync<HttpRequestException>(() => auth.Authorize(server.Url, "admin", "wrong"));
    }

    /// <summary>
    /// Negative lifetimes give an access token already expired at sign-in, 120 or 10 seconds ago,
    /// which GetAccessToken must then refresh.
    /// </summary>
    [Theory]
    [InlineData(-120)]
    [InlineData(-10)]
    public async Task An_expired_access_token_is_refreshed_into_the_settings(int accessTokenLifetimeSeconds)
    {
        await using var server = await TestServer.StartAsync(accessTokenLifetimeSeconds: accessTokenLifetimeSeconds);
        var first = await server.SignInAsync();
        var auth = server.Get<IAuthorizationService>();
        Assert.True(auth.IsTokenExpired(first.AccessToken));

        var accessToken = await auth.GetAccessToken(server.Url);

        var settings = server.Get<ISetting<MainSettings>>().LastValue;
        Assert.NotEqual(first.AccessToken, accessToken);
        Assert.Equal(settings.AccessToken, accessToken);
        Assert.NotEqual(first.RefreshToken, settings.RefreshToken);
    }

    [Fact]
    public async Task User_roles_follow_the_token_roles()
    {
        await using var server = await TestServer.StartAsync();
        var roles = server.Get<IUserRoles>();
        // Every IUserRoles property must cast to UserRole and start unauthorized; the same
        // instance is checked after sign-in, so it must follow the new token's roles.
        Assert.All(typeof(IUserRoles).GetProperties(), p => Assert.False(((UserRole)p.GetValue(roles)!).Authorized));

        await server.SignInAsync("reader", "reader");

        Assert.True(roles.ReadBasic.Authorized);
        Assert.False(roles.WriteBasic.Authorized);
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => server.Get<IBasicService>().DeleteAsync("pump"));
    }

    [Fact]
    public async Task User_list_gives_the_seed_users()
    {
        await using var server = await TestServer.StartAsync();
        await server.SignInAsync();

        var names = await server.Get<IUserService>().GetUserNames();

        // Assert.Equal checks the order too, so the names must come as admin, then reader.
        Assert.Equal(["admin", "reader"], names);
    }
}
