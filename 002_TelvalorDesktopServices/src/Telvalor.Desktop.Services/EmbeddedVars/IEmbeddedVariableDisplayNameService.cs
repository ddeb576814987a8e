/*
 * Declares two calls yielding string dictionaries, one taking an ObjectWithEmbeddedVariables
 * value, one none.
 */
namespace Telvalor.Desktop.Services.EmbeddedVars;

public interface IEmbeddedVariableDisplayNameService
{
    Dictionary<string, string> GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables objectType);

    Dictionary<string, string> GetEmbeddedVariableDisplayName();
}
