/*
 * Holds one template attribute with its current and previous value and a pending change state, and
 * converts that state one-to-one into the API contract's AttributeChangeType.
 */
using System;
using Telvalor.Core.Api.Contracts.TemplateAttributes;

namespace Telvalor.Desktop.Services.Template;

public record TemplateAttributeDefinition(
        string Name,
        string DisplayName,
        string Value,
        string? OldValue,
        string AttributeType,
        string HandbookName,
        TemplateAttributeState State
);

public enum TemplateAttributeState
{
    NoChanges,
    Add,
    Update,
    SoftDelete,
    HardDelete
}

public static class TemplateMapper
{
    /// <summary>
    /// Any value outside the five declared states, such as a cast integer, throws
    /// ArgumentOutOfRangeException rather than reaching the contract.
    /// </summary>
    public static AttributeChangeType Map(this TemplateAttributeState state) => state switch
    {
                TemplateAttributeState.NoChanges => AttributeChangeType.NoChanges,
                TemplateAttributeState.Add => AttributeChangeType.Add,
                TemplateAttributeState.Update => AttributeChangeType.Update,
                TemplateAttributeState.SoftDelete => AttributeChangeType.SoftDelete,
                TemplateAttributeState.HardDelete => AttributeChangeType.HardDelete,
                _ => throw new ArgumentOutOfRangeException(nameof(state))
    };
}
