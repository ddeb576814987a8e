/*
 * Reads, creates, updates and deletes splitter definitions through the shared HTTP service,
 * converting between API contracts and SplitterDefinition with the splitter, metric and attribute
 * extension methods. Each method checks a role from IUserRoles before its try block, so an
 * UnauthorizedAccessException reaches the caller without being logged. Requests go to the service
 * base URL plus the splitter segment, and returned UTC timestamps are converted to local time.
 * Errors are logged; GetAsync then returns null, while the other methods rethrow.
 */
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.Splitter.Get;
using Telvalor.Core.Api.Contracts.Splitter.Post;
using Telvalor.Core.Api.Contracts.Splitter.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.Metric;
using Telvalor.Desktop.Services.User;
using Url = Flurl.Url;

namespace Telvalor.Desktop.Services.Splitter;

public class SplitterService : ISplitterService
{
    /// <summary>
    /// Path segment added to the service base URL on every call.
    /// </summary>
    private const string Endpoint = "splitter";
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;

    /// <summary>
    /// Receives every failure caught by the four service methods.
    /// </summary>
    private readonly ILogger<SplitterService> _logger;
    
    public SplitterService(
        IHttpService service, 
        IUserRoles userRoles,
        ILogger<SplitterService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }
    
    public async Task<SplitterDefinition?> GetAsync(string name, CancellationToken cancellationToken)
    {
        // Read access is checked before the try block, so this exception is not turned into a null
        // result.
        if(!_userRoles.ReadMetric.Authorized)
            throw new UnauthorizedAccessException();
        
        try
        {
            // The name goes in the path: for name "a" the request URL is the base URL followed by
            // splitter/a.
            Url url = _service.Url.AppendPathSegments(Endpoint, name);
            GetSplitterResponse response = await _service.GetAsync<GetSplitterResponse>(url, cancellationToken);

            // A null Interval in the response becomes TimeSpan.Zero. A direction or period type
            // outside the mapped enum values throws inside the try block and ends as a null
            // result.
            return new SplitterDefinition(
                Name: response.Name,
                DisplayName: response.DisplayName,
                Description: response.Description,
                IsEnabled: response.IsEnabled,
                Source: response.Source.ToMetricSource(),
                Attributes: response.Attributes.ToDefinitionArray(),
                Windows: response.Windows.ToSplitterWindows(),
                Direction: response.Direction.ToSplitterAlgorithmDirection(),
                SourcePeriodType: response.SourcePeriodType.ToSplitterSourcePeriodType(),
                SourceInterval: response.Interval ?? TimeSpan.Zero,
                TechnicalWindow: response.TechnicalWindow.ToMetricWindowType(),
                ScheduleName: response.ScheduleName,
                CreatedBy: response.CreatedBy,
                UpdatedBy: response.UpdatedBy,
                CreatedAt: response.CreatedAtUtc.ToLocalTime(),
                UpdatedAt: response.UpdatedAtUtc.ToLocalTime()
            );
        }
        catch (Exception ex)
        {
            // Every failure, including cancellation through cancellationToken and mapping errors,
            // is logged and returned as null, so callers get the same null for all of them.
            _logger.LogError(ex, "Unable to get splitter");
            return null;
        }
    }
    
    public async Task DeleteAsync(string name)
    {
        if (!_userRoles.DeleteMetric.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // Unlike GetAsync, the name is sent in the request body, and the URL stops at the
            // splitter segment.
            var request = new
            {
                name
            };
            
            Url url = _service.Url.AppendPathSegment(Endpoint);
            await _service.DeleteAsync(url, request);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to delete splitter");
            // The exception is rethrown after logging, so a failed delete still reaches the
            // caller.
            throw;
        }
    }
    
    public async Task<SplitterDefinition> CreateAsync(SplitterDefinition definition)
    {
        if (!_userRoles.WriteMetric.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // ToDictionary throws ArgumentException if two attributes share a Name; this happens
            // inside the try block, so it is logged and rethrown. The definition's audit fields
            // are not sent.
            var request = new CreateSplitterRequest(
                Name: definition.Name,
                DisplayName: definition.DisplayName,
                Description: definition.Description,
                Attributes: definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                Source: definition.Source.ToMetricSourceDto(),
                Direction: definition.Direction.ToSplitterAlgorithmDirectionDto(),
                SourcePeriodType: definition.SourcePeriodType.ToSplitterSourcePeriodTypeDto(),
                SourceInterval: definition.SourceInterval,
                TechnicalWindow: definition.TechnicalWindow.ToMetricWindowTypeDto(),
                ScheduleName: definition.ScheduleName,
                Windows: definition.Windows.ToSplitterWindowsDto(),
                IsEnabled: definition.IsEnabled);
            
            Url url = _service.Url.AppendPathSegment(Endpoint);
            var response = await _service.PostAsync<CreateSplitterRequest, CreateSplitterResponse>(url, request);

            // The returned definition is rebuilt from the response, so values such as CreatedBy
            // and CreatedAt come from it and not from the input definition.
            return new SplitterDefinition(
                Name: response.Name,
                DisplayName: response.DisplayName,
                Description: response.Description,
                IsEnabled: response.IsEnabled,
                Source: response.Source.ToMetricSource(),
                Attributes: response.Attributes.ToDefinitionArray(),
                Windows: response.Windows.ToSplitterWindows(),
                Direction: response.Direction.ToSplitterAlgorithmDirection(),
                SourcePeriodType: response.SourcePeriodType.ToSplitterSourcePeriodType(),
                SourceInterval: response.Interval ?? TimeSpan.Zero,
                TechnicalWindow: response.TechnicalWindow.ToMetricWindowType(),
                ScheduleName: response.ScheduleName,
                CreatedBy: response.CreatedBy,
                UpdatedBy: response.UpdatedBy,
                CreatedAt: response.CreatedAtUtc.ToLocalTime(),
                UpdatedAt: response.UpdatedAtUtc.ToLocalTime()
            );
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to create splitter");
            throw;
        }
    }
    
    public async Task<UpdateResult> UpdateAsync(SplitterDefinition definition, UpdateSplitterRecalculationModel recalculationBehavior)
    {
        if (!_userRoles.WriteMetric.Authorized)
            throw new UnauthorizedAccessException();

        try
        {
            // Same payload as CreateAsync plus the caller's recalculation behaviour, sent with PUT
            // to the same splitter URL.
            var request = new UpdateSplitterRequest(
                Name: definition.Name,
                DisplayName: definition.DisplayName,
                Description: definition.Description,
                Attributes: definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                Source: definition.Source.ToMetricSourceDto(),
                Direction: definition.Direction.ToSplitterAlgorithmDirectionDto(),
                SourcePeriodType: definition.SourcePeriodType.ToSplitterSourcePeriodTypeDto(),
                SourceInterval: definition.SourceInterval,
                TechnicalWindow: definition.TechnicalWindow.ToMetricWindowTypeDto(),
                ScheduleName: definition.ScheduleName,
                Windows: definition.Windows.ToSplitterWindowsDto(),
                IsEnabled: definition.IsEnabled,
                RecalculationBehavior: recalculationBehavior);
            
            Url url = _service.Url.AppendPathSegment(Endpoint);
            var response = await _service.PutAsync<UpdateSplitterRequest, TechnoObjectUpdateResponse>(url, request);

            // Only the updater and the update time come back, converted to local time. The
            // caller's definition is not refreshed with them.
            return new UpdateResult(
                UpdatedBy: response.UpdatedBy,
                UpdatedAt: response.UpdatedAtUtc.ToLocalTime()
            );
        }
        catch (Exception ex)
        {
            // The exception is logged and rethrown, the same as in create and delete.
            _logger.LogError(ex, "Unable to update splitter");
            throw;
        }
    }
}
