/*
 * Four kinds numbered 0 to 3, taken by IEmbeddedVariableDisplayNameService's one-argument call.
 */
namespace Telvalor.Desktop.Services.EmbeddedVars;

public enum ObjectWithEmbeddedVariables
{
    Scope,
    Connector,
    Etl,
    MnemoScheme
}
