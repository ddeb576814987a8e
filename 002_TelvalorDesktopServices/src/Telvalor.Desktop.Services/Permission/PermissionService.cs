/*
 * Reads, grants and revokes permission records on the server over HTTP, and maps the wire DTOs
 * into TechnoObjectPermission records. Every method first checks the current user's read or write
 * permission role and throws UnauthorizedAccessException before any request is made. The two reads
 * log failures and return an empty list, while Add and Delete let request errors reach the caller.
 */
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Permission;
using Telvalor.Core.Api.Contracts.Permission.Delete;
using Telvalor.Core.Api.Contracts.Permission.Get;
using Telvalor.Core.Api.Contracts.Permission.Post;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Permission;

public class PermissionService : IPermissionService
{
  private readonly IHttpService _httpService;
  private readonly IUserRoles _userRoles;
  private readonly ILogger<PermissionService> _logger;

  public PermissionService(
    IHttpService httpService,
    IUserRoles userRoles,
    ILogger<PermissionService> logger)
  {
    _httpService = httpService;
    _userRoles = userRoles;
    _logger = logger;
  }
  
  public async Task<IReadOnlyList<TechnoObjectPermission>> Get()
  {
    // The role check sits outside the try, so the catch below does not swallow the authorization
    // exception.
    if (!_userRoles.ReadPermission.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    try
    {
      // Requests go to {base}/permission; Add and Delete reuse this same path with POST and
      // DELETE.
      Flurl.Url url = _httpService.Url
        .AppendPathSegment("permission", fullyEncode: false);

      GetPermissionsResponse response = await _httpService.GetAsync<GetPermissionsResponse>(url);
      return response.Permissions
        .Select(x => new TechnoObjectPermission(
          x.UserName,
          x.ObjectName,
          x.Permission,
          x.Issuer,
          x.IssuedAt))
        .ToArray();
    }
    catch (Exception e)
    {
      _logger.LogError(e, "Unable to get permissions");
      // Any failure, including an unreadable response, yields an empty list, so callers cannot
      // tell "no permissions" apart from an error.
      return Array.Empty<TechnoObjectPermission>();
    }
  }

  public async Task<IReadOnlyList<TechnoObjectPermission>> Get(string userName)
  {
    if (!_userRoles.ReadPermission.Authorized)
    {
      throw new UnauthorizedAccessException();
    }
    
    try
    {
      // Builds {base}/permission/user/{userName}, with the user name as its own path segment.
      Flurl.Url url = _httpService.Url
        .AppendPathSegments("permission", "user", userName);

      GetPermissionsByUserResponse response = await _httpService.GetAsync<GetPermissionsByUserResponse>(url);
      return response.Permissions
        .Select(x => new TechnoObjectPermission(
          x.UserName,
          x.ObjectName,
          x.Permission,
          x.Issuer,
          x.IssuedAt))
        .ToArray();
    }
    catch (Exception e)
    {
      _logger.LogError(e, "Unable to get permissions");
      return Array.Empty<TechnoObjectPermission>();
    }
    
  }

  public async Task<TechnoObjectPermission?> Add(string userName, string objectName, string permission)
  {
    if (!_userRoles.WritePermission.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    Flurl.Url url = _httpService.Url
      .AppendPathSegment("permission", fullyEncode: false);

    var req = new AddOrUpdatePermissionRequest(
      userName,
      objectName,
      permission);
    
    // There is no try here, so network or server errors propagate to the caller instead of being
    // logged.
    AddOrUpdatePermissionResponse response = await _httpService.PostAsync<AddOrUpdatePermissionRequest, AddOrUpdatePermissionResponse>(url, req);
    TechnoObjectPermissionDto x = response.Permission;
    return new TechnoObjectPermission(
      x.UserName,
      x.ObjectName,
      x.Permission,
      x.Issuer,
      x.IssuedAt);
  }

  public async Task Delete(string userName, string objectName, string permission)
  {
    if (!_userRoles.WritePermission.Authorized)
    {
      throw new UnauthorizedAccessException();
    }

    Flurl.Url url = _httpService.Url
      .AppendPathSegment("permission", fullyEncode: false);

    var req = new DeletePermissionRequest(
      userName,
      objectName,
      permission);
    
    // The grant to revoke is identified by the same user, object and permission triple used to add
    // it, passed to DeleteAsync rather than placed in the URL.
    await _httpService.DeleteAsync(url, req);
  }
}
