/*
 * Copies attribute value DTOs into AttributeDefinition records field by field and keeps the input
 * order. An empty collection gives an empty array.
 */
namespace Telvalor.Desktop.Services.Attributes;

using Core.Api.Contracts.Techno;
using System.Collections.Generic;
using System.Linq;

public static class AttributeExtentions
{
    public static AttributeDefinition[] ToDefinitionArray(this IReadOnlyCollection<AttributeValueDto> attributes)
    {
        return attributes.Select(x => new AttributeDefinition(x.AttributeName, x.AttributeDisplayName, x.Value, x.AttributeType, x.HandbookName)).ToArray();
    }
}
