using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Common;

/// <summary>
/// Represents a variable with its computed handlers.
/// </summary>
public record VariableWithHandlers(VariableDefinition Variable, IReadOnlyList<HandlerDefinition> Handlers);
