/*
 * Reads and writes a backup as a single JSON document on disk. Both methods share one serializer
 * configuration, so a file saved here reads back with the same property naming and enum form.
 */
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using System.Threading.Tasks;

namespace Telvalor.Desktop.Services.Backup;

/// <inheritdoc />
public class BackupFileService : IBackupFileService
{
    /// <summary>
    /// Web defaults write camelCase names and read names case-insensitively. Enums travel as their
    /// names, and Cyrillic text is written unescaped.
    /// </summary>
    private readonly JsonSerializerOptions _options = new(JsonSerializerDefaults.Web)
    {
        Encoder = JavaScriptEncoder.Create(UnicodeRanges.Cyrillic),
        Converters = {new JsonStringEnumConverter()},
        WriteIndented = true
    };
    
    /// <inheritdoc />
    public async Task<BackupInfoModel> ReadBackup(string path)
    {
        using var readStream = new StreamReader(path);
        var json = await readStream.ReadToEndAsync();
        var backupInfo = JsonSerializer.Deserialize<BackupInfoModel>(json, _options);

        // Deserialize returns null only for a literal JSON null. Malformed JSON throws before this
        // check is reached.
        if (backupInfo == null)
        {
            throw new Exception("The initial file was corrupted. Could not read backup meta");
        }

        return backupInfo;
    }

    /// <inheritdoc />
    public async Task SaveBackupFile(BackupInfoModel backupInfo, string path)
    {
        // StreamWriter replaces any existing file at path. The writer flushes when it is disposed
        // at the end of the method.
        using var writeStream = new StreamWriter(path);
        var json = JsonSerializer.Serialize(backupInfo, _options);
        await writeStream.WriteLineAsync(json);
    }
}
