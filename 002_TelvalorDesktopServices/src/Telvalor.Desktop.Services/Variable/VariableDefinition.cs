/*
 * Positional record holding a variable's names, kind, attribute map and persistence and history
 * flags.
 */
using System.Collections.Generic;

namespace Telvalor.Desktop.Services.Variable;

public record VariableDefinition(
    string Name,
    string DisplayName,
    string ObjectName,
    string Kind,
    Dictionary<string, string> Attributes,
    bool IsPersistent,
    bool IsHistorize);
