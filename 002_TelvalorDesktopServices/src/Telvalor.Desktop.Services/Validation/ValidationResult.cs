/*
 * Outcome of a name validation, with an optional message and caught exception.
 */
using System.Diagnostics.CodeAnalysis;

namespace Telvalor.Desktop.Services.Validation;

public record ValidationResult(bool IsValid, string? Details = null, Exception? Exception = null);
