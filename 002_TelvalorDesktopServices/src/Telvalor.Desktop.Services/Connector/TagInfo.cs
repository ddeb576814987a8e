/*
 * Describes one connector tag and works out a localized label for its raw type once, when the tag
 * is built.
 */
using Telvalor.Desktop.Localization;

namespace Telvalor.Desktop.Services.Connector;

public record TagInfo
{
    public TagInfo(string tagId, string displayName, string tagType, string origin)
    {
        TagId = tagId;
        DisplayName = displayName;
        TagType = tagType;
        Origin = origin;
        // Assigned last because LocalizeTagType reads TagType; get-only properties keep the label
        // in step with the type.
        LocalizedTagType = LocalizeTagType();
    }

    public string LocalizedTagType { get; }
    public string TagId { get; }
    public string DisplayName { get; }
    public string TagType { get; }
    public string Origin { get; }

    private string LocalizeTagType()
    {
        // Matching is exact and case-sensitive, so "numeric" or a null type falls to the discard
        // arm and shows the Undefined label.
        return TagType switch
        {
            "Undefined" => Translation.Connector_TagType_Undefined,
            "Numeric" => Translation.Connector_TagType_Numeric,
            "String" => Translation.Connector_TagType_String,
            _ => Translation.Connector_TagType_Undefined
        };
    }
}
