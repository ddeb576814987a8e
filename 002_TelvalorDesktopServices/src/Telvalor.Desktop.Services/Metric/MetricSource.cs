/*
 * Immutable value naming a source object, its variable and the variable's alias.
 */
namespace Telvalor.Desktop.Services.Metric;

public record MetricSource(
    MetricSourceObjectType ObjectType,
    string ObjectName,
    string VariableName,
    string VariableNameAlias);
