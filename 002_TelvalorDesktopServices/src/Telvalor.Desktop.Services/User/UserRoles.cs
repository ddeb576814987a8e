/*
 * Turns the access token in the main settings into a set of observable permission flags. The
 * constructor subscribes to the settings stream. On each emission it decodes the token's claims
 * through GetUserInfo and pushes one boolean per role name into the matching UserRole, whose
 * BehaviorSubject lets callers read the current value or watch for changes. When the token cannot
 * be read, or when RequireAuthorization() returns true, there is no user info and every flag
 * becomes false. The subscription lasts until Dispose.
 */
using Telvalor.Desktop.Settings;
using System.IdentityModel.Tokens.Jwt;
using System.Reactive.Subjects;
using Microsoft.Extensions.Logging;
using System.Linq;
using System;
using System.Security.Claims;
using System.Collections.Generic;

namespace Telvalor.Desktop.Services.User;

public class UserRoles
    : IUserRoles
    , IDisposable
{
    private readonly ILogger<UserRoles> _logger;
    /// <summary>
    /// Settings subscription; disposing it in Dispose stops further role updates.
    /// </summary>
    private readonly IDisposable _cleanUp;

    #region area ReadTree

    /// <summary>
    /// Every UserRole property starts false and is overwritten on each settings emission from the
    /// role with the same name in snake case, for example WriteBooks from write_books.
    /// </summary>
    public UserRole ReadTree { get; } = new();

    #endregion

    #region area Books

    public UserRole ReadBooks { get; } = new();
    public UserRole WriteBooks { get; } = new();

    #endregion

    #region area Data

    public UserRole ReadData { get; } = new();
    public UserRole WriteData { get; } = new();

    #endregion

    #region area Alarms

    public UserRole ReadAlarms { get; } = new();

    #endregion

    #region area Templates

    public UserRole ReadTemplate { get; } = new();
    public UserRole WriteTemplate { get; } = new();

    #endregion

    #region area Admin

    #region area Basic

    public UserRole ReadBasic { get; } = new();
    public UserRole WriteBasic { get; } = new();

    #endregion

    #region area Scope

    public UserRole ReadScope { get; } = new();
    public UserRole WriteScope { get; } = new();

    #endregion

    #region area Simulator

    public UserRole ReadSimulator { get; } = new();
    public UserRole WriteSimulator { get; } = new();

    #endregion

    #region area Connector

    public UserRole ReadConnector { get; } = new();
    public UserRole WriteConnector { get; } = new();

    #endregion

    #region area Etl

    public UserRole ReadEtl { get; } = new();
    public UserRole WriteEtl { get; } = new();

    #endregion

    #region area Backup

    public UserRole WriteBackup { get; } = new();

    #endregion

    #region area Metric

    public UserRole ReadMetric { get; } = new();
    public UserRole WriteMetric { get; } = new();
    public UserRole DeleteMetric { get; } = new();

    #endregion

    #region area Permission

    public UserRole ReadPermission { get; } = new();
    public UserRole WritePermission { get; } = new();

    #endregion
    
    #region area Schedule

    public UserRole ReadSchedule { get; } = new();
    public UserRole WriteSchedule { get; } = new();

    #endregion

    #endregion

    #region area Mnemonic

    public UserRole CreateBackup { get; } = new();
    public UserRole ApplyBackup { get; } = new();

    #endregion

    #region area Mnemoschemes

    public UserRole ReadMnemoscheme { get; } = new();
    public UserRole WriteMnemoscheme { get; } = new();

    #endregion

    public UserRoles(ISetting<MainSettings> settings, ILogger<UserRoles> logger)
    {
        _logger = logger;
        // Each emitted MainSettings recomputes all flags from scratch, so a new token fully
        // replaces the previous role set.
        _cleanUp = settings.Value!.Subscribe(x =>
        {
            var userInfo = x.RequireAuthorization() ? default : GetUserInfo(x.AccessToken);

            // With token roles {read_tree, write_books}, ReadTree and WriteBooks get true and
            // every other flag gets false.
            ReadTree.SetValue(userInfo.HasRole("read_tree"));
            ReadBooks.SetValue(userInfo.HasRole("read_books"));
            WriteBooks.SetValue(userInfo.HasRole("write_books"));
            ReadData.SetValue(userInfo.HasRole("read_data"));
            WriteData.SetValue(userInfo.HasRole("write_data"));
            ReadAlarms.SetValue(userInfo.HasRole("read_alarms"));
            ReadTemplate.SetValue(userInfo.HasRole("read_template"));
            WriteTemplate.SetValue(userInfo.HasRole("write_template"));

            #region admin

            ReadBasic.SetValue(userInfo.HasRole("read_basic"));
            WriteBasic.SetValue(userInfo.HasRole("write_basic"));
            ReadScope.SetValue(userInfo.HasRole("read_scope"));
            WriteScope.SetValue(userInfo.HasRole("write_scope"));
            ReadSimulator.SetValue(userInfo.HasRole("read_simulator"));
            WriteSimulator.SetValue(userInfo.HasRole("write_simulator"));
            ReadConnector.SetValue(userInfo.HasRole("read_connector"));
            WriteConnector.SetValue(userInfo.HasRole("write_connector"));
            ReadEtl.SetValue(userInfo.HasRole("read_etl"));
            WriteEtl.SetValue(userInfo.HasRole("write_etl"));
            WriteBackup.SetValue(userInfo.HasRole("write_backup"));
            ReadMetric.SetValue(userInfo.HasRole("read_metric"));
            WriteMetric.SetValue(userInfo.HasRole("write_metric"));
            DeleteMetric.SetValue(userInfo.HasRole("delete_metric"));
            ReadPermission.SetValue(userInfo.HasRole("read_permission"));
            WritePermission.SetValue(userInfo.HasRole("write_permission"));
            ReadSchedule.SetValue(userInfo.HasRole("read_schedule"));
            WriteSchedule.SetValue(userInfo.HasRole("write_schedule"));
            CreateBackup.SetValue(userInfo.HasRole("create_backup"));
            ApplyBackup.SetValue(userInfo.HasRole("apply_backup"));
            ReadMnemoscheme.SetValue(userInfo.HasRole("read_mnemoscheme"));
            WriteMnemoscheme.SetValue(userInfo.HasRole("write_mnemoscheme"));

            #endregion
        });
    }

    private UserInfo? GetUserInfo(string accessToken)
    {
        // First throws InvalidOperationException when the claim is absent, and the catch below
        // turns that into null.
        string GetClaimValue(IEnumerable<Claim> claims, string key) => claims.First(x => x.Type == key).Value;

        try
        {
            // ReadJwtToken throws on an empty or malformed token string, which also ends in the
            // catch.
            var claims = new JwtSecurityTokenHandler().ReadJwtToken(accessToken).Claims.ToArray();

            // bool.Parse accepts only true or false, ignoring case. Each roles claim becomes one
            // set entry, duplicates collapse, and a token without roles yields an empty set.
            return new UserInfo(
                bool.Parse(GetClaimValue(claims, "email_verified")),
                GetClaimValue(claims, "preferred_username"),
                GetClaimValue(claims, "given_name"),
                GetClaimValue(claims, "family_name"),
                GetClaimValue(claims, "email"),
                claims.Where(x => x.Type == "roles").Select(x => x.Value).ToHashSet());
        }
        catch (Exception e)
        {
            // Failures are logged and returned as null rather than thrown, so the subscription
            // keeps running and all flags become false.
            _logger.LogError(e, "Unable to get user info");
            return null;
        }
    }

    public void Dispose()
    {
        _cleanUp.Dispose();
    }
}

public class UserRole
{
    /// <summary>
    /// Starts false, so a role reads as unauthorized until the first settings emission sets it.
    /// </summary>
    private readonly BehaviorSubject<bool> _subject = new(false);

    public UserRole()
    {
    }

    public UserRole(bool defaultValue)
    {
        SetValue(defaultValue);
    }

    /// <summary>
    /// Subscribers get the current value immediately and then every SetValue, including repeats of
    /// the same value.
    /// </summary>
    public IObservable<bool> Changed => _subject;
    public bool Authorized => _subject.Value;

    internal void SetValue(bool value)
    {
        _subject.OnNext(value);
    }
}

public static class UserInfoExtensions
{
    /// <summary>
    /// A null UserInfo, from a failed parse or the RequireAuthorization branch, has no roles. With
    /// the HashSet built in GetUserInfo, the match is case-sensitive.
    /// </summary>
    public static bool HasRole(this UserInfo? info, string role) => info is not null && info.Roles.Contains(role);
}
