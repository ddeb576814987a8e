/*
 * Reads the object hierarchy from the server's hierarchy endpoints and maps each returned item to
 * HierarchyItemDetails. All three public methods require the ReadTree role and throw
 * UnauthorizedAccessException without it. Other failures are logged and yield an empty sequence or
 * null. GetAsync also rewrites root-level items: scopes are placed under a synthetic project node
 * and known grain types under a synthetic unassigned-scope node. The names of both nodes come from
 * IHierarchyService, so a successful GetAsync result always contains the project node.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Hierarchy;
using Telvalor.Core.Api.Contracts.Hierarchy.Get;
using Telvalor.Desktop.Localization;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Hierarchy
{
    public class HierarchyService : IHierarchyService
    {
        private readonly IHttpService _service;
        private readonly IUserRoles _userRoles;
        private readonly ILogger<HierarchyService> _logger;

        public HierarchyService(
            IHttpService service,
            IUserRoles userRoles,
            ILogger<HierarchyService> logger)
        {
            _service = service;
            _userRoles = userRoles;
            _logger = logger;
        }

        public async Task<IEnumerable<HierarchyItemDetails>> GetAsync(string? filter,
            CancellationToken cancellationToken)
        {
            if (!_userRoles.ReadTree.Authorized)
                throw new UnauthorizedAccessException();

            try
            {
                var url = _service.Url.AppendPathSegment("hierarchy");
                // A null, empty or whitespace filter means no filter parameter is sent.
                if (!string.IsNullOrWhiteSpace(filter))
                    url.SetQueryParam("filter", filter);
                var response = await _service.GetAsync<GetHierarchyResponse>(url, cancellationToken);
                // An empty answer still yields the project node alone, so the tree keeps a root.
                // For a non-empty answer the Select and AddArtificialNodes are lazy: they run when
                // the caller enumerates the result, after this try block has exited.
                return response.Items.Count > 0
                    ? AddArtificialNodes(
                        response.Items.Select(x => new HierarchyItemDetails(x.Name, x.Type, x.DisplayName, x.ParentName)))
                    : new[] { GetProjectNode() };
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get hierarchy details");
                return Enumerable.Empty<HierarchyItemDetails>();
            }
        }
        
        public async Task<HierarchyItemDetails?> GetParent(string objectName)
        {
            if (!_userRoles.ReadTree.Authorized)
                throw new UnauthorizedAccessException();

            try
            {
                var url = _service.Url
                    .AppendPathSegment("hierarchy")
                    .AppendPathSegment(objectName)
                    .AppendPathSegment("parent");
                var response = await _service.GetAsync<GetParentResponse>(url);
                var parent = response.Parent;
                // A missing Parent maps to null, the same value returned on failure, so callers
                // cannot tell a root object from an error.
                return parent is null
                    ? null
                    : new HierarchyItemDetails(parent.Name, parent.Type, parent.DisplayName, parent.ParentName);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get parent");
                return null;
            }
        }

        public async Task<IReadOnlyList<HierarchyItemDetails>> GetChildren(string objectName)
        {
            if (!_userRoles.ReadTree.Authorized)
                throw new UnauthorizedAccessException();

            try
            {
                var url = _service.Url
                    .AppendPathSegment("hierarchy")
                    .AppendPathSegment(objectName)
                    .AppendPathSegment("children");
                var response = await _service.GetAsync<GetChildrenResponse>(url);
                // ToArray maps every child inside the try, so the list is complete before it is
                // returned.
                return response.Children.Select(x => new HierarchyItemDetails(x.Name, x.Type, x.DisplayName,
                    x.ParentName)).ToArray();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get children");
                return Array.Empty<HierarchyItemDetails>();
            }
        }
        
        /// <summary>
        /// Emits the project node first, then attaches root-level scopes to the project node and
        /// root-level grains to an artificial "unassigned scope" node, which is emitted when needed.
        /// Root-level items of any other type are skipped.
        /// </summary>
        private static IEnumerable<HierarchyItemDetails> AddArtificialNodes(IEnumerable<HierarchyItemDetails> details)
        {
            // Emitted first, so the project node precedes every item that names it as parent.
            yield return GetProjectNode();
            var unassignedInserted = false;
            foreach (var item in details)
            {
                // Items that already have a parent pass through unchanged; only root-level items
                // are reassigned.
                if (!string.IsNullOrEmpty(item.ParentName))
                {
                    yield return item; continue;
                }
                // Type is matched by its last dot-separated segment, e.g. "A.B.ScopeGrain" gives
                // "ScopeGrain"; a Type without dots is matched whole.
                var parentType = item.Type.Split('.').Last();
                switch (parentType)
                {
                    case "ScopeGrain":
                        // The with expression copies the item and changes only ParentName, so a
                        // root scope becomes a child of the project node.
                        yield return item with
                        {
                            ParentName = IHierarchyService.ProjectNodeName
                        };
                        break;
                    case "SimulatorGrain":
                    case "MetricGrain":
                    case "EtlGrain":
                    case "ScheduleGrain":
                    case "MnemoSchemeGrain":
                    case "ConnectorWrapperGrain":
                    case "ConnectorGrain":
                    case "SplitterGrain":
                    case "BasicGrain":
                        // The flag makes the unassigned-scope node appear once, at the end, and
                        // only if at least one grain was placed under it.
                        unassignedInserted = true;
                        yield return item with
                        {
                            ParentName = IHierarchyService.UnassignedScopeNodeName
                        };
                        break;
                    default: break;
                }
            }
            if (unassignedInserted)
            {
                // Emitted after its children, unlike the project node, because whether it is
                // needed is known only once the loop ends.
                yield return GetUnassignedScopeNode();
            }
        }

        /// <summary>
        /// Emits project node that is the only one child of nameless item
        /// </summary>
        private static HierarchyItemDetails GetProjectNode() =>
            new(IHierarchyService.ProjectNodeName, "Project", Translation.Nodes_Project,
                null);

        /// <summary>
        /// Its parent is the project node, so unassigned grains end up two levels down: project,
        /// then unassigned scope, then grain.
        /// </summary>
        private static HierarchyItemDetails GetUnassignedScopeNode() =>
            new(IHierarchyService.UnassignedScopeNodeName, "UnassignedScope", Translation.Nodes_UnassignedScope, IHierarchyService.ProjectNodeName);
    }
}
