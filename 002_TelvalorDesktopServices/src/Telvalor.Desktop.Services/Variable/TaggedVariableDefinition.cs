/*
 * Variable definition extended with a tag identifier and an optional dead band value, alongside
 * every inherited field.
 */
using System.Collections.Generic;

namespace Telvalor.Desktop.Services.Variable;

public record TaggedVariableDefinition(
    string TagId,
    string Name,
    string DisplayName,
    string ObjectName,
    string Kind,
    Dictionary<string, string> Attributes,
    bool IsPersistent,
    bool IsHistorize,
    double? ValueDeadBand)
    : VariableDefinition(Name, DisplayName, ObjectName, Kind, Attributes, IsPersistent, IsHistorize);
