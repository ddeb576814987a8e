/*
 * Hierarchy entry that passes parent, name and display name to TreeNode and adds Type.
 */
using Telvalor.Desktop.Services.Common;

namespace Telvalor.Desktop.Services.Hierarchy
{
    public record HierarchyItemDetails(string Name, string Type, string DisplayName, string ParentName) :
        TreeNode(ParentName, Name, DisplayName);
}
