/*
 * Declares the asynchronous metric contract: definitions are read, created, updated together with
 * an UpdateMetricRecalculationModel, and deleted by name, history values come back for chosen
 * MetricWindowType values between two DateTimes, and further calls validate sources with a
 * function string and query dependencies. Only GetAsync and GetDependencies accept a cancellation
 * token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Telvalor.Core.Api.Contracts.Metric.Put;
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Metric
{
    public interface IMetricService
    {
        Task<MetricDefinition> GetAsync(string name, CancellationToken cancellationToken);

        Task<MetricDefinition> CreateAsync(MetricDefinition definition);

        Task<UpdateResult> UpdateAsync(MetricDefinition definition, UpdateMetricRecalculationModel recalculateParams);

        Task DeleteAsync(string name);

        Task<IReadOnlyList<MetricWindowValue>> GetHistoryAsync(
            string name,
            int factoryUtcOffset,
            IEnumerable<MetricWindowType> windows,
            DateTime from,
            DateTime to);

        Task<MetricValidationResult> ValidateMetricAsync(
            string metricName,
            IReadOnlyList<MetricSource> sources,
            string function,
            bool needCheckDependencies);

        Task<bool> HasMetricDependencies(string metricName);

        Task<IReadOnlyDictionary<string, IReadOnlyCollection<string>>> GetDependencies(
            string metricName,
            CancellationToken cancellationToken);

        Task<bool> HasVariableDependentMetrics(string objectName, string variableName);
    }
}
