/*
 * Outcome of a script-handler validation: a success flag plus server error text.
 */
namespace Telvalor.Desktop.Services.Validation;

public record ValidationScriptResult(bool IsSuccessful, string? Error);
