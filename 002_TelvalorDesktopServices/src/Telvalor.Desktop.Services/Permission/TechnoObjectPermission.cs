/*
 * One permission grant: holder, object, permission name, issuer and issue time.
 */
namespace Telvalor.Desktop.Services.Permission;

public record TechnoObjectPermission(
  string UserName,
  string ObjectName,
  string Permission,
  string Issuer,
  DateTime IssuedAt);
