/*
 * Record for one derivation tree node, passing ParentName, Name and DisplayName to the TreeNode
 * base.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Derivation;

public record DerivationItemDetails(
    string Name,
    string Type,
    string DisplayName,
    string? Kind,
    string? ParentName)
    : TreeNode(ParentName, Name, DisplayName);
