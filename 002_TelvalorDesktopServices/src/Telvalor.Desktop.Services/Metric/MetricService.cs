/*
 * Client for the metric endpoints of the HTTP API. It covers reading, creating, updating and
 * deleting metric definitions, plus fetching windowed history, validating a metric's sources and
 * function, and querying the dependency graph. Each method first checks one role flag from
 * IUserRoles, then builds a URL under the base Url of IHttpService and maps between contract DTOs
 * and desktop models through MetricMappingExtensions. Failures inside the try are logged and
 * rethrown, except in GetAsync, which logs them and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Flurl;

using Microsoft.Extensions.Logging;

using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.Metric;
using Telvalor.Core.Api.Contracts.Metric.Get;
using Telvalor.Core.Api.Contracts.Metric.Post;
using Telvalor.Core.Api.Contracts.Metric.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Exceptions;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Metric
{
    /// <summary>
    /// Its state is the three injected dependencies, which are never reassigned. Concurrent calls
    /// therefore share only what IHttpService and IUserRoles hold.
    /// </summary>
    public class MetricService : IMetricService
    {
        /// <summary>
        /// This is the first path segment for definition CRUD, history ("metric/values") and
        /// validation ("metric/validate-metric"). Dependency queries use "metric-graph" instead.
        /// </summary>
        private const string Endpoint = "metric";
        private readonly IHttpService _service;
        private readonly IUserRoles _userRoles;
        private readonly ILogger<MetricService> _logger;

        public MetricService(IHttpService service, IUserRoles userRoles, ILogger<MetricService> logger)
        {
            _service = service;
            _userRoles = userRoles;
            _logger = logger;
        }

        public async Task<MetricDefinition> GetAsync(string name, CancellationToken cancellationToken)
        {
            // The role check is outside the try, so a refused call throws
            // UnauthorizedAccessException without being logged. Callers must handle it separately
            // from the null failure result.
            if (!_userRoles.ReadMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            // Any failure here is swallowed after logging, including a network error, a failed
            // mapping or a cancellation, and the method returns null. Callers must null-check the
            // result rather than catch.
            try
            {
                var url = _service.Url.AppendPathSegments(Endpoint, name);
                var response = await _service.GetAsync<GetMetricResponse>(url, cancellationToken);
                // When the server sends no history bounds, the range falls back to the creation
                // time in local time and the current local time. For example, a metric created at
                // 08:00 UTC on a UTC+2 machine gets a range from 10:00 local to now.
                return new MetricDefinition(
                    response.Name,
                    response.DisplayName,
                    response.Description,
                    response.Attributes.ToDefinitionArray(),
                    response.IsEnabled,
                    response.Function,
                    response.Sources.ToSources().ToArray(),
                    response.AstronomicalWindowsConfig?.ToAstronomicalWindowsConfig(),
                    response.TechnicalWindowsConfig?.ToTechnicalWindowsConfig(),
                    response.HistoryFromUtc ?? response.CreatedAtUtc.ToLocalTime(),
                    response.HistoryToUtc ?? DateTime.Now,
                    response.CreatedBy,
                    response.UpdatedBy,
                    response.CreatedAtUtc.ToLocalTime(),
                    response.UpdatedAtUtc.ToLocalTime());
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get metric");

                return null;
            }
        }

        /// <summary>
        /// Requires the WriteMetric role. It returns the server's copy of the definition, not the
        /// one passed in.
        /// </summary>
        public async Task<MetricDefinition> CreateAsync(MetricDefinition definition)
        {
            if (!_userRoles.WriteMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // ToDictionary throws ArgumentException if two attributes share a Name. That
                // exception is caught below, logged and rethrown, so no request is sent.
                var request = new CreateMetricRequest(
                    definition.Name,
                    definition.DisplayName,
                    definition.Description,
                    definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                    definition.IsEnabled,
                    definition.Function,
                    definition.AstronomicalWindowsConfig?.ToAstronomicalWindowsConfigDto(),
                    definition.TechnicalWindowsConfig?.ToTechnicalWindowsConfigDto(),
                    definition.Sources.ToSourcesDto().ToArray());

                var url = _service.Url.AppendPathSegment(Endpoint);
                var response = await _service.PostAsync<CreateMetricRequest, CreateMetricResponse>(url, request);

                // In the two argument slots where GetAsync places the history bounds, this passes
                // CreatedAtUtc and UpdatedAtUtc unconverted, with no history fallback. The last
                // two arguments are converted to local time as in GetAsync.
                return new MetricDefinition(
                    response.Name,
                    response.DisplayName,
                    response.Description,
                    response.Attributes.ToDefinitionArray(),
                    response.IsEnabled,
                    response.Function,
                    response.Sources.ToSources().ToArray(),
                    response.AstronomicalWindowsConfig?.ToAstronomicalWindowsConfig(),
                    response.TechnicalWindowsConfig?.ToTechnicalWindowsConfig(),
                    response.CreatedAtUtc,
                    response.UpdatedAtUtc,
                    response.CreatedBy,
                    response.UpdatedBy,
                    response.CreatedAtUtc.ToLocalTime(),
                    response.UpdatedAtUtc.ToLocalTime());
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to create metric");

                throw;
            }
        }

        /// <summary>
        /// Sends the full definition plus recalculation parameters with PUT. Only the updater and
        /// the update time, converted to local time, come back.
        /// </summary>
        public async Task<UpdateResult> UpdateAsync(
            MetricDefinition definition,
            UpdateMetricRecalculationModel recalculateParams)
        {
            if (!_userRoles.WriteMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // This is built the same way as CreateMetricRequest, so the same
                // duplicate-attribute exception applies, with recalculateParams appended at the
                // end.
                var request = new UpdateMetricRequest(
                    definition.Name,
                    definition.DisplayName,
                    definition.Description,
                    definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                    definition.IsEnabled,
                    definition.Function,
                    definition.AstronomicalWindowsConfig?.ToAstronomicalWindowsConfigDto(),
                    definition.TechnicalWindowsConfig?.ToTechnicalWindowsConfigDto(),
                    definition.Sources.ToSourcesDto().ToArray(),
                    recalculateParams);

                var url = _service.Url.AppendPathSegment(Endpoint);
                var response = await _service.PutAsync<UpdateMetricRequest, TechnoObjectUpdateResponse>(url, request);

                return new UpdateResult(response.UpdatedBy, response.UpdatedAtUtc.ToLocalTime());
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to update metric");

                throw;
            }
        }

        /// <summary>
        /// Requires the DeleteMetric role, separate from the write role.
        /// </summary>
        public async Task DeleteAsync(string name)
        {
            if (!_userRoles.DeleteMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // The metric name goes in an anonymous object sent with the DELETE request, not in
                // the URL path.
                var request = new { Name = name };
                var url = _service.Url.AppendPathSegment(Endpoint);
                await _service.DeleteAsync(url, request);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to delete metric");

                throw;
            }
        }

        /// <summary>
        /// Requires the ReadData role rather than a metric role. factoryUtcOffset is in whole hours
        /// and is used only to build each value's factory-time start.
        /// </summary>
        public async Task<IReadOnlyList<MetricWindowValue>> GetHistoryAsync(
            string name,
            int factoryUtcOffset,
            IEnumerable<MetricWindowType> windows,
            DateTime from,
            DateTime to)
        {
            if (!_userRoles.ReadData.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // Both bounds pass through ToUniversalTime, so a DateTime of Kind Unspecified is
                // treated as local time before sending. windows is enumerated once, into an array.
                var request = new GetMetricValuesRequest(
                    name,
                    windows.Select(x => x.ToMetricWindowTypeDto()).ToArray(),
                    from.ToUniversalTime(),
                    to.ToUniversalTime());

                var url = _service.Url.AppendPathSegments(Endpoint, "values");
                var response = await _service.PostAsync<GetMetricValuesRequest, GetMetricValuesResponse>(url, request);
                // ToArray materialises the projection inside the try. A mapping or offset error
                // therefore happens here, where it is logged and rethrown, and not later in the
                // caller.
                return response.Values.Select(
                        x =>
                        {
                            var windowDto = x.Window.ToMetricWindowType();

                            // Factory time is given only for Day and longer windows, including
                            // every schedule kind; Minute, FiveMinute and Hour get null. For a UTC
                            // start of 21:00 and factoryUtcOffset 3, ToOffset gives 00:00 the next
                            // day at +03:00. An offset beyond ±14 hours makes ToOffset throw.
                            DateTimeOffset? windowStartFactory = windowDto
                                                                      is
                                                                      not MetricWindowType.Minute
                                                                      and
                                                                      not MetricWindowType.FiveMinute
                                                                      and
                                                                      not MetricWindowType.Hour
                                ? new DateTimeOffset(x.WindowStartUtc)
                                      .ToOffset(TimeSpan.FromHours(factoryUtcOffset))
                                : null;

                            // Each value keeps three views of the same start: machine-local time,
                            // the raw UTC value and the optional factory time.
                            return new MetricWindowValue(
                                windowDto,
                                x.WindowStartUtc.ToLocalTime(),
                                x.WindowStartUtc,
                                windowStartFactory,
                                x.Value);
                        })
                    .ToArray();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get metric history");

                throw;
            }
        }

        /// <summary>
        /// This is guarded by WriteMetric, since it serves editing. needCheckDependencies is passed
        /// to the server, which reports a circular dependency and the metrics involved in it.
        /// </summary>
        public async Task<MetricValidationResult> ValidateMetricAsync(
            string metricName,
            IReadOnlyList<MetricSource> sources,
            string function,
            bool needCheckDependencies)
        {
            if (!_userRoles.WriteMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                var request = new ValidateMetricRequest(
                    metricName,
                    sources.ToSourcesDto().ToArray(),
                    function,
                    needCheckDependencies);

                var url = _service.Url.AppendPathSegments(Endpoint, "validate-metric");
                var response = await _service.PostAsync<ValidateMetricRequest, ValidateMetricResponse>(url, request);

                return new MetricValidationResult(
                    response.IsSuccessful,
                    response.Error,
                    response.HasCircularDependency,
                    response.MetricsWithCircularDependency);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to validate metric script");

                throw;
            }
        }

        /// <summary>
        /// Reads the children of the metric's node in the dependency graph and returns true if at
        /// least one exists, false for an empty list.
        /// </summary>
        public async Task<bool> HasMetricDependencies(string metricName)
        {
            if (!_userRoles.ReadMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // The metric name is its own path segment, giving "metric-graph/{name}/children".
                var url = _service.Url.AppendPathSegments("metric-graph", metricName, "children");
                var response = await _service.GetAsync<GetChildrenMetricsResponse>(url);
                return response.Children.Any();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to check metric dependencies");

                throw;
            }
        }
        
        /// <summary>
        /// Returns the server's graph dictionary as it arrives, mapping each name to a collection
        /// of names, without copying or converting it.
        /// </summary>
        public async Task<IReadOnlyDictionary<string, IReadOnlyCollection<string>>> GetDependencies(
            string metricName,
            CancellationToken cancellationToken)
        {
            if (!_userRoles.ReadMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                var url = _service.Url.AppendPathSegments("metric-graph", metricName);
                var response = await _service.GetAsync<GetGraphForMetricResponse>(url, cancellationToken);
                return response.Graph;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get metric dependencies");

                throw;
            }
        }

        /// <summary>
        /// A variable is addressed as a graph node named "object.variable". For example, object
        /// "Pump1" and variable "Pressure" give "metric-graph/Pump1.Pressure/children".
        /// </summary>
        public async Task<bool> HasVariableDependentMetrics(string objectName, string variableName)
        {
            if (!_userRoles.ReadMetric.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // The dot-joined name goes in as one segment, so any dot inside objectName or
                // variableName becomes part of that same node name.
                var url = _service.Url.AppendPathSegments("metric-graph", objectName + "." + variableName, "children");
                var response = await _service.GetAsync<GetChildrenMetricsResponse>(url);
                return response.Children.Any();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to validate metric script");

                throw;
            }
        }
    }
}
