/*
 * Identifies a variable by the owning object name and the variable name; equality compares both.
 */
namespace Telvalor.Desktop.Services.Variable;

public readonly record struct VariableKey(string ObjectName, string VariableName);
