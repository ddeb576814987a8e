/*
 * Starts a backup create or apply job on the server, then polls the same endpoint once per second
 * until the server reports the job finished. The final response becomes the returned result. Each
 * operation first checks the current user's role and throws before any request is sent.
 */
using System.Threading.Tasks;
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Backup.Get;
using Telvalor.Core.Api.Contracts.Backup.Post;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Backup;

/// <inheritdoc />
public class BackupService : IBackupService
{
    private const string Endpoint = "backup";
    
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<BackupService> _logger;

    /// <summary>
    /// Создание экземпляра <see cref="BackupService"/>
    /// </summary>
    public BackupService(IHttpService service, IUserRoles userRoles, ILogger<BackupService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    /// <inheritdoc />
    public async Task<ApplyingResult> ApplyBackupAsync(BackupInfoModel backupInfo)
    {
        if (!_userRoles.ApplyBackup.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        var url = _service.Url.AppendPathSegments(Endpoint, "apply");
        var request = new ApplyBackupRequest(backupInfo.Version, backupInfo.Data);

        // This POST only starts the job. Its outcome is read by the GET loop below on the same
        // "backup/apply" URL.
        await _service.PostWithoutResponseAsync(url, request);

        var isBackupApplied = false;
        GetBackupApplyResultResponse? result = null;
        // The loop body runs at least once, so result is always set before it is used after the
        // loop. Polling continues for as long as the status stays InProgress.
        while (isBackupApplied == false)
        {
            await Task.Delay(1_000);
            result = await _service.GetAsync<GetBackupApplyResultResponse>(url);
            isBackupApplied = result.Status != BackupApplyStatus.InProgress;
        }

        // Only Completed counts as success. Any other final status yields false together with the
        // server's error messages.
        return new ApplyingResult(result.Status == BackupApplyStatus.Completed, result.ErrorMessages);
    }

    /// <inheritdoc />
    public async Task<BackupInfoModel> CreateBackupAsync()
    {
        if (!_userRoles.CreateBackup.Authorized)
        {
            throw new UnauthorizedAccessException();
        }
        var url = _service.Url.AppendPathSegments(Endpoint, "create");
        var request = new CreateBackupRequest();

        await _service.PostWithoutResponseAsync(url, request);
        var isBackupCreated = false;
        GetBackupDataResponse? result = null;
        while (isBackupCreated == false)
        {
            await Task.Delay(1_000);
            result = await _service.GetAsync<GetBackupDataResponse>(url);
            isBackupCreated = result.IsCompleted;
        }

        // Errors are checked only after completion. A non-empty message becomes an exception
        // instead of a model.
        if (!string.IsNullOrEmpty(result.ErrorMessage))
        {
            throw new Exception(result.ErrorMessage);
        }
        
        // The server's AssemblyVersion becomes the backup's Version.
        return new BackupInfoModel(result.AssemblyVersion, result.Data);
    }
}
