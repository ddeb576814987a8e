/*
 * Declares checks of a name, and of a script handler given its kind and function.
 */
namespace Telvalor.Desktop.Services.Validation;

public interface IValidationService
{
    Task<ValidationResult> ValidateName(string name);

    Task<ValidationScriptResult> ValidateScriptHandler(string kind, string function);
}
