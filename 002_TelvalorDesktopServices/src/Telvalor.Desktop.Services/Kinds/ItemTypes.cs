/*
 * Gathers the string identifiers for tree kinds and tree object types, plus predicates that
 * classify a type string by exact match or suffix. IsTechnoObject accepts a type from any of the
 * nine object families those predicates cover.
 */
namespace Telvalor.Desktop.Services.Common;

public static class ItemTypes
{
    public const string Project = "Project";

    // Кинды дерева объектов
    public const string ScopeKind = "ScopeKind";
    public const string BasicKind = "BasicKind";
    public const string UnassignedScope = "UnassignedScope";
    public const string Connectors = "Connectors";
    public const string EtlKind = "ETL";
    public const string SimulatorKind = "Simulators";
    public const string MetricKind = "Metrics";
    public const string Unknown = "Unknown";
    public const string ScheduleKind = "Schedules";
    public const string SplitterKind = "Splitters";
    public const string MnemoSchemeKind = "MnemoSchemes";

    /// <summary>
    /// No Is* predicate covers this value, so IsTechnoObject("TemplateGrain") is false.
    /// </summary>
    public const string Template = "TemplateGrain";

    // Типы объектов дерева (не все их них)
    public const string Scope = "ScopeGrain";
    public const string Basic = "BasicGrain";
    public const string Connector = "ConnectorGrain";
    public const string ConnectorWrapper = "ConnectorWrapperGrain";
    public const string Etl = "EtlGrain";
    public const string Simulator = "SimulatorGrain";
    public const string Metric = "MetricGrain";
    public const string Schedule = "ScheduleGrain";
    public const string Splitter = "SplitterGrain";
    public const string MnemoScheme = "MnemoSchemeGrain";

    /// <summary>
    /// The suffix test lets prefixed type names match, e.g. "Some.ScopeGrain" passes IsScope; a
    /// null type fails the equality test and then throws in EndsWith, and kind strings such as
    /// "Connectors" or "ETL" match none of these predicates.
    /// </summary>
    public static bool IsScope(string type) => type == Scope || type.EndsWith(Scope);
    public static bool IsBasic(string type) => type == Basic || type.EndsWith(Basic);
    /// <summary>
    /// "ConnectorWrapperGrain" does not end with "ConnectorGrain", so the wrapper needs its own
    /// checks to count as a connector.
    /// </summary>
    public static bool IsConnector(string type) =>
        type == Connector || type.EndsWith(Connector) || type == ConnectorWrapper || type.EndsWith(ConnectorWrapper);
    public static bool IsSimulator(string type) => type == Simulator || type.EndsWith(Simulator);
    public static bool IsEtl(string type) => type == Etl || type.EndsWith(Etl);
    public static bool IsMetric(string type) => type == Metric || type.EndsWith(Metric);
    public static bool IsSchedule(string type) => type == Schedule || type.EndsWith(Schedule);
    public static bool IsSplitter(string type) => type == Splitter || type.EndsWith(Splitter);
    public static bool IsMnemoScheme(string type) => type == MnemoScheme || type.EndsWith(MnemoScheme);

    /// <summary>
    /// Checks the families in the listed order and stops at the first match.
    /// </summary>
    public static bool IsTechnoObject(string type) =>
        IsScope(type)
        || IsBasic(type)
        || IsConnector(type)
        || IsSimulator(type)
        || IsEtl(type)
        || IsMetric(type)
        || IsSchedule(type)
        || IsSplitter(type)
        || IsMnemoScheme(type);
}
