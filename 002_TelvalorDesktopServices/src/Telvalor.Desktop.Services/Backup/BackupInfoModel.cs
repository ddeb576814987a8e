namespace Telvalor.Desktop.Services.Backup;

/// <summary>
/// Модель бекапа конфигурации СО и ТО
/// </summary>
/// <param name="Version">Версия системы, содержащая информацию о моделях конфигурации в данных бекапа.</param>
/// <param name="Data">Данные бекапа</param>
public record BackupInfoModel(string Version, string Data);
