/*
 * Sends values to the server for a user who holds the write-data role, and reports a failed
 * request as text rather than as an exception.
 */
using System;
using System.Threading.Tasks;
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Data.Post;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Data;

public class DataService : IDataService
{
    private readonly IHttpService _service;

    private readonly IUserRoles _userRoles;

    public DataService(IHttpService service, IUserRoles userRoles)
    {
        _service = service;
        _userRoles = userRoles;
    }

    /// <summary>
    /// Загружает значения в хранилище SCADA:MO
    /// </summary>
    public async Task<string> UploadData(UploadDataValue[] values, bool applyHandlers)
    {
        // The role check runs before the try block, so a missing permission comes out as a thrown
        // UnauthorizedAccessException rather than a returned message.
        if (!_userRoles.WriteData.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            var request = new UploadDataRequest("telvalor.pims.ide", applyHandlers, values);
            var url = _service.Url.AppendPathSegment("uploadData");
            await _service.PostWithoutResponseAsync(url, request);
            // A null result means success; on the catch path any exception from the request is
            // turned into its message.
            return null;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }
}
