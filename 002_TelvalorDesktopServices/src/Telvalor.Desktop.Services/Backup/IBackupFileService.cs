/*
 * Contract for writing backup information to a file path and reading it back.
 */
namespace Telvalor.Desktop.Services.Backup;

using System.Threading.Tasks;

public interface IBackupFileService
{
    Task SaveBackupFile(BackupInfoModel backupInfo, string path);
    Task<BackupInfoModel> ReadBackup(string path);
}
