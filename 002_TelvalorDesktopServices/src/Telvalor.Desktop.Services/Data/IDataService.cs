/*
 * Declares one awaitable call taking UploadDataValue items and applyHandlers, yielding a string.
 */
using System.Threading.Tasks;
using Telvalor.Core.Api.Contracts.Data.Post;

namespace Telvalor.Desktop.Services.Data;

public interface IDataService
{
    Task<string> UploadData(UploadDataValue[] values, bool applyHandlers);
}
