/*
 * Reads and writes schedules over HTTP, converting between ScheduleDefinition and the API request
 * and response contracts. Every public method checks the read or write role before its try block,
 * so a missing role always throws instead of being logged. The server keeps shift times as UTC
 * hours, and ToHourWithUtcOffset shifts them to and from the schedule's offset. Creation posts the
 * schedule first and then puts its shifts, deleting the schedule if the shift call fails. Create
 * and the get methods turn any failure into null, while delete and update log the error and
 * rethrow.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Core.Api.Contracts.Schedules;
using Telvalor.Core.Api.Contracts.Schedules.Get;
using Telvalor.Core.Api.Contracts.Schedules.Post;
using Telvalor.Core.Api.Contracts.Schedules.Put;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Timetables;

public class ScheduleService : IScheduleService
{
    private const string Endpoint = "schedule";
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<ScheduleService> _logger;

    public ScheduleService(
        IHttpService service,
        IUserRoles userRoles,
        ILogger<ScheduleService> logger
        )
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<ScheduleDefinition?> CreateAsync(ScheduleDefinition definition)
    {
        if (!_userRoles.WriteSchedule.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // Positional deconstruction follows the record's parameter order, so a change to
            // ScheduleDefinition's parameters must be mirrored here.
            var (name, displayName, description, scheduleStart, scheduleFinish, utcOffset, isDefaultSchedule,
                matchTheMonthStart, shifts, attributes, createdBy, updatedBy, createdAt, updatedAt) = definition;

            // The whole-hour offset becomes a TimeSpan, for example 3 gives 03:00.
            var request = new CreateScheduleRequest(
                TimeSpan.FromHours(utcOffset),
                matchTheMonthStart,
                isDefaultSchedule,
                name,
                displayName,
                description,
                attributes.ToDictionary(x => x.Name, x => x.Value));

            var url = _service.Url.AppendPathSegment(Endpoint);
            // Shifts can only be attached once the schedule exists, and they are keyed by the name
            // the server returned.
            var response = await _service.PostAsync<CreateScheduleRequest, CreateScheduleResponse>(url, request);

            var shiftUrl = _service.Url.AppendPathSegments(Endpoint, "shift");
            // Subtracting the offset turns schedule-local times into UTC. For example, 02:30 with
            // offset 5 gives ((2 - 5) % 24 + 24) % 24 = 21, so the result is 21:30.
            var shiftsRequest = new UpdateShiftsRequest(response.Name, shifts
                .Select(x => new ShiftDto(x.Id, x.DisplayName,
                    ToHourWithUtcOffset(x.StartTime, -utcOffset), ToHourWithUtcOffset(x.FinishTime, -utcOffset), x.Order))
                .ToList());
            try
            {
                await _service.PutAsync(shiftUrl, shiftsRequest);
            }
            catch
            {
                // Deleting the new schedule avoids leaving it without shifts. The outer catch then
                // logs the rethrown exception, or any delete failure, and returns null.
                await DeleteAsync(response.Name);
                throw;
            }

            // Start, finish, the default flag and the shifts are echoed from the caller's input,
            // not read back from the server. The offset keeps only the TimeSpan's Hours part.
            return new ScheduleDefinition(
                response.Name,
                response.DisplayName,
                response.Description,
                scheduleStart,
                scheduleFinish,
                response.TimeZone.Hours,
                isDefaultSchedule,
                response.StartsWithFirstDay,
                shifts,
                response.Attributes.ToDefinitionArray(),
                response.CreatedBy,
                response.UpdatedBy,
                response.CreatedAtUtc.ToLocalTime(),
                response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to create schedule");
            return null;
        }
    }

    public async Task DeleteAsync(string name)
    {
        if (!_userRoles.WriteSchedule.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // The schedule name travels in the request body, not in the URL path.
            var body = new { Name = name };
            var url = _service.Url.AppendPathSegment(Endpoint);
            await _service.DeleteAsync(url, body);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to delete schedule");
            // Unlike CreateAsync, a failed delete propagates to the caller after logging.
            throw;
        }
    }

    public async Task<ScheduleDefinition?> GetAsync(string name)
    {
        if (!_userRoles.ReadSchedule.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegments(Endpoint, name);
            var response = await _service.GetAsync<GetScheduleResponse>(url);

            // TimeSpan.Hours drops any minutes, so an offset of 05:30 becomes 5.
            var timeZone = response.TimeZone.Hours;
            var shifts = response.Shifts;

            // The window runs from the first shift's start to the last shift's end, in the order
            // returned. With no shifts, both are default midnight shifted by the offset, so a +3
            // zone gives 03:00.
            return new ScheduleDefinition(
                response.Name,
                response.DisplayName,
                response.Description,
                ToHourWithUtcOffset(
                    shifts.FirstOrDefault()?.ShiftStart ?? default, timeZone),
                ToHourWithUtcOffset(
                    shifts.LastOrDefault()?.ShiftEnd ?? default, timeZone),
                timeZone,
                response.IsDefault,
                response.StartsWithFirstDay,
                shifts.Select(x => new ShiftDefinition(x.Id, x.DisplayName,
                    x.ShiftNumber,
                    ToHourWithUtcOffset(x.ShiftStart, timeZone),
                    ToHourWithUtcOffset(x.ShiftEnd, timeZone)))
                    .ToArray(),
                response.Attributes.ToDefinitionArray(),
                response.CreatedBy,
                response.UpdatedBy,
                response.CreatedAtUtc.ToLocalTime(),
                response.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get schedule");
            return null;
        }
    }

    public async Task<SchedulesInfo?> GetSchedules()
    {
        if (!_userRoles.ReadSchedule.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegments("schedules");
            var response = await _service.GetAsync<GetSchedulesResponse>(url);
            // Only the name and display name of each schedule are kept.
            return new SchedulesInfo(response.Schedules
                .Select(x => new ScheduleInfo(x.Name, x.DisplayName))
                .ToArray());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get schedules");
            return null;
        }
    }

    public async Task<ScheduleInfo?> GetDefaultSchedule()
    {
        if (!_userRoles.ReadSchedule.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegments("schedules", "default");
            var response = await _service.GetAsync<GetDefaultScheduleResponse>(url);
            // Null here means there is no default schedule, but the catch also returns null, so
            // callers cannot tell that case from a failure.
            return response.DefaultSchedule is null
                ? null
                : new ScheduleInfo(response.DefaultSchedule.Name, response.DefaultSchedule.DisplayName);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to get default schedule");
            return null;
        }
    }

    public async Task<UpdateResult> UpdateAsync(ScheduleDefinition definition)
    {
        if (!_userRoles.WriteSchedule.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            var attributes = definition.Attributes.ToDictionary(x => x.Name, x => x.Value);
            var offset = TimeSpan.FromHours(definition.UtcOffset);
            var request = new UpdateScheduleRequest(offset, definition.MatchTheMonthStart,
                definition.IsDefaultSchedule, definition.Name, definition.DisplayName, definition.Description,
                attributes);
            var url = _service.Url.AppendPathSegment(Endpoint);
            // Schedule fields and shifts are sent in two separate PUTs, and no compensating call
            // follows, so a failed shift PUT leaves the first PUT's changes in place.
            var res = await _service.PutAsync<UpdateScheduleRequest, TechnoObjectUpdateResponse>(url, request);

            var shiftUrl = _service.Url.AppendPathSegments(Endpoint, "shift");
            var shiftsRequest = new UpdateShiftsRequest(
                definition.Name,
                definition.Shifts.Select(x => new ShiftDto(x.Id, x.DisplayName,
                        ToHourWithUtcOffset(x.StartTime, -definition.UtcOffset),
                        ToHourWithUtcOffset(x.FinishTime, -definition.UtcOffset), x.Order))
                    .ToArray()
            );
            await _service.PutAsync(shiftUrl, shiftsRequest);

            // The result comes from the schedule PUT response, converted from UTC to local time.
            return new UpdateResult(res.UpdatedBy, res.UpdatedAtUtc.ToLocalTime());
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to update schedule");
            throw;
        }
    }

    /// <summary>
    /// Adds the offset to the hour and wraps the result into 0–23, using a second modulo so that
    /// negative sums work. For example, hour 1 with offset -3 gives -2 % 24 = -2, then +24 = 22.
    /// Minutes are kept, seconds are dropped, and any day rollover is not tracked.
    /// </summary>
    internal static TimeOnly ToHourWithUtcOffset(TimeOnly time, int offset)
        => new(((time.Hour + offset) % 24 + 24) % 24, time.Minute);
}
