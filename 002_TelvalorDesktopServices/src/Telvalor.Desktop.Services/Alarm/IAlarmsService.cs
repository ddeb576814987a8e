/*
 * Contract for fetching one object's alarms; the nullable result lets an implementation report
 * failure as null.
 */
namespace Telvalor.Desktop.Services.Alarm;

using Core.Api.Contracts.Alarms;
using System.Threading.Tasks;

public interface IAlarmsService
{
    Task<GetAlarmsResponse?> GetAlarms(string objectName);
}
