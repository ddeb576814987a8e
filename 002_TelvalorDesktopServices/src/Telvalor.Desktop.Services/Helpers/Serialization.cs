/*
 * Keeps one shared JSON configuration and thin helpers that write request bodies and read
 * responses with it, so callers using these helpers serialize the same way.
 */
using System.Net.Http.Json;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

namespace Telvalor.Desktop.Services.Common;

internal static class Serialization
{
    /// <summary>
    /// Web defaults give camelCase names and case-insensitive matching on read; enums are written
    /// and read as their names, and characters outside Basic Latin and Cyrillic are still escaped.
    /// </summary>
    public static readonly JsonSerializerOptions DefaultOptions = new(JsonSerializerDefaults.Web)
    {
        Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.Cyrillic), // для кириллицы
        Converters = { new JsonStringEnumConverter() }
    };

    public static JsonContent GetContent<T>(T value) => JsonContent.Create(value, null, DefaultOptions);

    public static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, DefaultOptions);

    /// <summary>
    /// The extension form lets HTTP content be read straight into T with the same options.
    /// </summary>
    public static Task<T> Deserialize<T>(this HttpContent content) =>
        content.ReadFromJsonAsync<T>(DefaultOptions);
}
