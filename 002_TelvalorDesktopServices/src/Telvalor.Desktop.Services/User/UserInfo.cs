/*
 * Holds the profile fields and role set read from an access token.
 */
namespace Telvalor.Desktop.Services.User;

public sealed record UserInfo(
    bool IsEmailVerified,
    string PreferredUserName,
    string GivenName,
    string FamilyName,
    string Email,
    ISet<string> Roles);
