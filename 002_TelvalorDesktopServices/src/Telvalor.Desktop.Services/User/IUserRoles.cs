/*
 * Exposes 28 UserRole properties, one per guarded action. Backup has separate apply and create
 * roles, and metrics add a delete role. The other areas each have a Read role, and all of them
 * except alarms, simulator and tree also have a Write role.
 */
namespace Telvalor.Desktop.Services.User;

public interface IUserRoles
{
    UserRole ApplyBackup { get; }
    UserRole CreateBackup { get; }
    UserRole DeleteMetric { get; }
    UserRole ReadAlarms { get; }
    UserRole ReadBasic { get; }
    UserRole ReadBooks { get; }
    UserRole ReadConnector { get; }
    UserRole ReadData { get; }
    UserRole ReadEtl { get; }
    UserRole ReadMetric { get; }
    UserRole ReadMnemoscheme { get; }
    UserRole ReadPermission { get; }
    UserRole ReadSchedule { get; }
    UserRole ReadScope { get; }
    UserRole ReadSimulator { get; }
    UserRole ReadTemplate { get; }
    UserRole ReadTree { get; }
    UserRole WriteBasic { get; }
    UserRole WriteBooks { get; }
    UserRole WriteConnector { get; }
    UserRole WriteData { get; }
    UserRole WriteEtl { get; }
    UserRole WriteMetric { get; }
    UserRole WriteMnemoscheme { get; }
    UserRole WritePermission { get; }
    UserRole WriteSchedule { get; }
    UserRole WriteScope { get; }
    UserRole WriteTemplate { get; }
}
