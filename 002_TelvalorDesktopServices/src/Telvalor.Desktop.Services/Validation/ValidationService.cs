/*
 * Asks the server whether an object name or a script handler is valid. ValidateName requires the
 * ReadTree role, maps the server response to a ValidationResult and turns any failure into an
 * invalid result that carries the exception. ValidateScriptHandler posts the kind and function and
 * passes the server's verdict straight through, with no role check or catch, so its errors reach
 * the caller.
 */
using Flurl;
using Telvalor.Core.Api.Contracts.Validation.Name;
using Telvalor.Core.Api.Contracts.Variable;
using Telvalor.Desktop.Services.User;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Telvalor.Desktop.Services.Http;

namespace Telvalor.Desktop.Services.Validation;

public class ValidationService : IValidationService
{
    private readonly IHttpService _service;
    private readonly IUserRoles _userRoles;
    private readonly ILogger<IValidationService> _logger;

    public ValidationService(IHttpService service, IUserRoles userRoles, ILogger<ValidationService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    public async Task<ValidationResult> ValidateName(string name)
    {
        if (_userRoles.ReadTree.Authorized is false)
            throw new UnauthorizedAccessException();

        try
        {
            var url = _service.Url.AppendPathSegments("validation", "name", name);
            var response = await _service.GetAsync<NameValidationResponse>(url);

            // When the details contain the duplicate-name sentence for this exact name, only that
            // sentence is returned and the rest of the details text is dropped.
            if (response.IsValid is false && response.Details is not null && response.Details.Contains($"An object with the name {name} already exist."))
                return new ValidationResult(false, $"An object with the name {name} already exist.");
            if (response.IsValid is false)
                return new ValidationResult(false, response.Details);
            
            return new ValidationResult(true);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unable to validate name");
            // Request or parse failures count as invalid; Details stays null and the exception is
            // carried in the result.
            return new ValidationResult(false, null, e);
        }
    }

    public async Task<ValidationScriptResult> ValidateScriptHandler(string kind, string function)
    {
        var url = _service.Url.AppendPathSegments("validation", "script-handler");

        var request = new ValidateVariableScriptRequest(kind, function);
        var response = await _service.PostAsync<ValidateVariableScriptRequest, ValidateVariableScriptResponse>(url, request);
        return new ValidationScriptResult(response.IsSuccessful, response.Error);
    }
}
