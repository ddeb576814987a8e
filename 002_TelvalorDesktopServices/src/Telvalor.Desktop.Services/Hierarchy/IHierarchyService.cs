/*
 * Contract for hierarchy lookups: a filtered listing with both parameters optional, single-step
 * parent and children queries, and the reserved names of two synthetic nodes.
 */
using Telvalor.Core.Api.Contracts.Hierarchy;

namespace Telvalor.Desktop.Services.Hierarchy
{
    public interface IHierarchyService
    {
        /// <summary>
        /// Shared static fields; HierarchyService uses these names both for its synthetic nodes and
        /// as the ParentName of the items it reattaches.
        /// </summary>
        public static readonly string ProjectNodeName = "$ProjectNode";
        public static readonly string UnassignedScopeNodeName = "$UnassignedScopeNode";

        Task<IEnumerable<HierarchyItemDetails>> GetAsync(string? filter = default, CancellationToken cancellationToken = default);

        Task<HierarchyItemDetails?> GetParent(string objectName);

        Task<IReadOnlyList<HierarchyItemDetails>> GetChildren(string objectName);
    }
}
