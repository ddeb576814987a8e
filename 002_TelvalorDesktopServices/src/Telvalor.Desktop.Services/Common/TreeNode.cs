/*
 * Abstract base for named tree entries, each pointing to its parent by name.
 */
namespace Telvalor.Desktop.Services.Common;

public abstract record TreeNode(string ParentName, string Name, string DisplayName);
