namespace Telvalor.Desktop.Services.Common;

/// <summary>
/// Represents the outcome of the update operation
/// </summary>
/// <param name="UpdatedBy">Updated by</param>
/// <param name="UpdatedAt">Updated at time</param>
public record UpdateResult(string UpdatedBy, DateTime UpdatedAt);
