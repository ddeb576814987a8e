/*
 * Lists TechnoObjectPermission entries, overall or for one user. Adds or deletes one entry by
 * user, object and permission name.
 */
namespace Telvalor.Desktop.Services.Permission;

public interface IPermissionService
{
  Task<IReadOnlyList<TechnoObjectPermission>> Get();
  Task<IReadOnlyList<TechnoObjectPermission>> Get(string userName);
  Task<TechnoObjectPermission?> Add(string userName, string objectName, string permission);
  Task Delete(string userName, string objectName, string permission);
}
