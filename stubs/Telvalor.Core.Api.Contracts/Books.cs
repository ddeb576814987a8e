// Stand-in for the PIMS server's contract package Telvalor.Core.Api.Contracts (no registry serves it):
// attributes, handbooks, permissions, alarms and backups.

namespace Telvalor.Core.Api.Contracts.Attributes
{
    public record AttributeDto(string Name, string DisplayName, string AttributeType, string HandbookName);
}

namespace Telvalor.Core.Api.Contracts.Attributes.Get
{
    public record GetAttributesResponse(IReadOnlyList<AttributeDto> Attributes);
}

namespace Telvalor.Core.Api.Contracts.Attributes.Post
{
    public record CreateAttributeRequest(string Name, string DisplayName, string AttributeType, string HandbookName);

    public record CreateAttributeResponse(AttributeDto Attribute);
}

namespace Telvalor.Core.Api.Contracts.Attributes.Put
{
    public record UpdateAttributeRequest(string Name, string DisplayName, string AttributeType, string HandbookName);
}

namespace Telvalor.Core.Api.Contracts.Attributes.Delete
{
    public record DeleteAttributeRequest(string Name);
}

namespace Telvalor.Core.Api.Contracts.Handbook
{
    public record HandbookNodeDto(string Name, string Value, IReadOnlyCollection<HandbookNodeDto> Children);
}

namespace Telvalor.Core.Api.Contracts.Handbook.Get
{
    public record GetHandbooksResponse(IReadOnlyList<HandbookNodeDto> Handbooks);

    public record GetHandbookResponse(HandbookNodeDto Handbook);
}

namespace Telvalor.Core.Api.Contracts.Handbook.Post
{
    public record CreateHandbookRequest(string Name, string Value, IReadOnlyCollection<HandbookNodeDto> Children);

    public record CreateHandbookResponse(HandbookNodeDto Root);
}

namespace Telvalor.Core.Api.Contracts.Handbook.Put
{
    public record UpdateHandbookRequest(string Name, string Value, IReadOnlyCollection<HandbookNodeDto> Children);
}

namespace Telvalor.Core.Api.Contracts.Handbook.Delete
{
    public record DeleteHandbookRequest(string Name);
}

namespace Telvalor.Core.Api.Contracts.Permission
{
    public record TechnoObjectPermissionDto(string UserName, string ObjectName, string Permission, string Issuer, DateTime IssuedAt);
}

namespace Telvalor.Core.Api.Contracts.Permission.Get
{
    public record GetPermissionsResponse(IReadOnlyCollection<TechnoObjectPermissionDto> Permissions);

    public record GetPermissionsByUserResponse(IReadOnlyCollection<TechnoObjectPermissionDto> Permissions);
}

namespace Telvalor.Core.Api.Contracts.Permission.Post
{
    public record AddOrUpdatePermissionRequest(string UserName, string ObjectName, string Permission);

    public record AddOrUpdatePermissionResponse(TechnoObjectPermissionDto Permission);
}

namespace Telvalor.Core.Api.Contracts.Permission.Delete
{
    public record DeletePermissionRequest(string UserName, string ObjectName, string Permission);
}

namespace Telvalor.Core.Api.Contracts.Alarms
{
    public record AlarmDto(string Source, string Message, DateTime Timestamp);

    public record GetAlarmsResponse(IReadOnlyCollection<AlarmDto> Alarms);
}

namespace Telvalor.Core.Api.Contracts.Backup.Get
{
    public enum BackupApplyStatus
    {
        InProgress,
        Completed,
        Faulted
    }

    public record GetBackupDataResponse(bool IsCompleted, string? ErrorMessage, string AssemblyVersion, string Data);

    public record GetBackupApplyResultResponse(BackupApplyStatus Status, IReadOnlyCollection<string> ErrorMessages);
}

namespace Telvalor.Core.Api.Contracts.Backup.Post
{
    public record CreateBackupRequest;

    public record ApplyBackupRequest(string AssemblyVersion, string Data);
}
