/*
 * Declares schedule calls: create, get, GetSchedules and GetDefaultSchedule return nullable
 * results, update yields UpdateResult, delete nothing; none is cancellable.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Timetables;

public interface IScheduleService
{
    Task<ScheduleDefinition?> CreateAsync(ScheduleDefinition definition);

    Task DeleteAsync(string name);

    Task<ScheduleDefinition?> GetAsync(string name);

    Task<SchedulesInfo?> GetSchedules();

    Task<ScheduleInfo?> GetDefaultSchedule();

    Task<UpdateResult> UpdateAsync(ScheduleDefinition definition);
}
