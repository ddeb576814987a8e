/*
 * Two source kinds, Object at 0 and Metric at 1.
 */
namespace Telvalor.Desktop.Services.Metric;

public enum MetricSourceObjectType
{
    Object,
    Metric
}
