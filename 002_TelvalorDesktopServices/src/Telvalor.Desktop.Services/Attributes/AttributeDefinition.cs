/*
 * Immutable, flat description of one attribute value with its name, display name, type and
 * handbook name.
 */
namespace Telvalor.Desktop.Services.Attributes;

public record AttributeDefinition(string Name, string DisplayName, string Value, string Type, string HandbookName);
