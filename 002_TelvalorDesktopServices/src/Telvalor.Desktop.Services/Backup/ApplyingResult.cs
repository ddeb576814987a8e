using System.Collections.Generic;

namespace Telvalor.Desktop.Services.Backup;

/// <summary>
/// Результат применения бекапа к системе
/// </summary>
/// <param name="IsSuccessful">Успешное применение бекапа?</param>
/// <param name="Errors">Ошибки, возникшие в результате применение, если таковые имеются</param>
public record ApplyingResult(bool IsSuccessful, IReadOnlyCollection<string> Errors);
