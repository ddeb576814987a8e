/*
 * Simulator form of a variable definition that adds an AmplitudeOffset value.
 */
using Telvalor.Desktop.Services.Variable;
using System.Collections.Generic;

namespace Telvalor.Desktop.Services.Simulator
{
    /// <summary>
    /// The first seven positional values go to VariableDefinition unchanged, and only
    /// AmplitudeOffset is held by this record.
    /// </summary>
    public record SimulatorVariableDefinition(
        string Name,
        string DisplayName,
        string ObjectName,
        string Kind,
        Dictionary<string, string> Attributes,
        bool IsPersistent,
        bool IsHistorize,
        double AmplitudeOffset
    ) : VariableDefinition(
        Name,
        DisplayName,
        ObjectName,
        Kind,
        Attributes,
        IsPersistent,
        IsHistorize);
}
