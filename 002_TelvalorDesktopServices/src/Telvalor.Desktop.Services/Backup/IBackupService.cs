/*
 * Declares creating a backup as a BackupInfoModel and applying such a model back.
 */
using System.Threading.Tasks;

namespace Telvalor.Desktop.Services.Backup;

public interface IBackupService
{
    Task<ApplyingResult> ApplyBackupAsync(BackupInfoModel backupInfo);
    Task<BackupInfoModel> CreateBackupAsync();
}
