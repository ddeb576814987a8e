/*
 * Fetches derivation items from the server's "derivation" endpoint and turns them into a flat list
 * of tree nodes with added grouping nodes. GetAsync checks the ReadTree role, builds the URL with
 * an optional filter, and maps each response item to DerivationItemDetails with TemplateName as
 * its parent. AddArtificialNodes streams a Project root first, then each recognised item placed
 * under a kind group, then one group node per kind that appeared. GetArtificialNode rebuilds a
 * single group node from its Type string, and its keys match the Type values the node factories
 * set. All group nodes hang under the Project node.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Derivation;
using Telvalor.Core.Api.Contracts.Derivation.Get;
using Telvalor.Desktop.Localization;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;

namespace Telvalor.Desktop.Services.Derivation;

public class DerivationService : IDerivationService
{
    /// <summary>
    /// Supplies the base Url and the typed GET call.
    /// </summary>
    private readonly IHttpService _service;
    /// <summary>
    /// Only ReadTree is checked, in GetAsync.
    /// </summary>
    private readonly IUserRoles _userRoles;
    private readonly ILogger<DerivationService> _logger;

    public DerivationService(
        IHttpService service,
        IUserRoles userRoles,
        ILogger<DerivationService> logger)
    {
        _service = service;
        _userRoles = userRoles;
        _logger = logger;
    }

    /// <summary>
    /// The role check sits outside the try, so UnauthorizedAccessException reaches the caller. A
    /// failed request or deserialization inside the try is logged and gives an empty sequence. An
    /// empty item list still returns a lone Project node, so the tree always has a root.
    /// </summary>
    public async Task<IEnumerable<DerivationItemDetails>> GetAsync(string? filter = null)
    {
        if (!_userRoles.ReadTree.Authorized)
        {
            throw new UnauthorizedAccessException();
        }

        try
        {
            var url = _service.Url.AppendPathSegments("derivation");

            // A null, empty or whitespace-only filter sends no query parameter.
            if (string.IsNullOrWhiteSpace(filter) == false)
            {
                url.SetQueryParam("filter", filter);
            }

            // CancellationToken.None means a caller cannot cancel this request.
            GetDerivationResponse response = await _service.GetAsync<GetDerivationResponse>(url, CancellationToken.None);

            // AddArtificialNodes is an iterator, so its body runs only when the caller enumerates
            // the result. That happens after this method has returned and outside its catch.
            return response.Items.Count != 0
                ? AddArtificialNodes(response.Items.Select(x => new DerivationItemDetails(x.Name, x.Type, x.DisplayName, x.Kind, x.TemplateName)))
                : new[] { GetProjectNode() };
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get derivation details");
            return Enumerable.Empty<DerivationItemDetails>();
        }
    }

    /// <summary>
    /// Maps a group node's Type back to a fresh node. For example, "ETL" gives GetEtlKindNode().
    /// Any other string, including a real grain type such as "ScopeGrain", throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public DerivationItemDetails GetArtificialNode(string type)
    {
        return type switch
        {
            "Project" => GetProjectNode(),
            "ScopeKind" => GetScopeKindNode(),
            "BasicKind" => GetBasicKindNode(),
            "Connectors" => GetConnectorKindNode(),
            "Simulators" => GetSimulatorKindNode(),
            "ETL" => GetEtlKindNode(),
            "Metrics" => GetMetricKindNode(),
            "Schedules" => GetScheduleKindNode(),
            "Splitters" => GetSplitterKindNode(),
            "MnemoSchemes" => GetMnemoSchemeKindNode(),
            _ => throw new ArgumentOutOfRangeException(nameof(type), "Unknown artificial node type: " + type),
        };
    }

    /// <summary>
    /// Output order is Project first, then items in input order, then group nodes in a fixed order:
    /// Scope, Basic, Connector, ETL, Simulator, Metric, Schedule, Splitter, MnemoScheme. A group
    /// node is emitted once however many items belong to it, and only if at least one did. An item
    /// whose type matches no case is dropped from the output.
    /// </summary>
    private static IEnumerable<DerivationItemDetails> AddArtificialNodes(IEnumerable<DerivationItemDetails> details)
    {
        yield return GetProjectNode();

        // These flags are read only after the loop, which is why group nodes follow all items.
        var hasScope = false;
        var hasBasic = false;
        var hasConnector = false;
        var hasEtl = false;
        var hasSimulator = false;
        var hasMetric = false;
        var hasSchedule = false;
        var hasSplitter = false;
        var hasMnemoScheme = false;

        foreach (var detail in details)
        {
            // Only the last dot-separated segment is matched. For example, "A.B.ScopeGrain" gives
            // "ScopeGrain", and a Type with no dot is used whole.
            var type = detail.Type.Split('.').Last();

            switch (type)
            {
                // Scope, basic and connector items keep an existing parent, such as their
                // template. They fall back to the group node only when ParentName is null or
                // empty.
                case "ScopeGrain":
                    hasScope = true;
                    yield return string.IsNullOrEmpty(detail.ParentName)
                        ? detail with { ParentName = IDerivationService.ScopeKindNodeName }
                        : detail;
                    break;

                case "BasicGrain":
                    hasBasic = true;
                    yield return string.IsNullOrEmpty(detail.ParentName)
                        ? detail with { ParentName = IDerivationService.BasicKindNodeName }
                        : detail;
                    break;

                // Both connector grain types share one group.
                case "ConnectorGrain":
                case "ConnectorWrapperGrain":
                    hasConnector = true;
                    yield return string.IsNullOrEmpty(detail.ParentName)
                        ? detail with { ParentName = IDerivationService.ConnectorKindNodeName }
                        : detail;
                    break;

                // ETL, simulator, metric, schedule, splitter and mnemo scheme items are always
                // moved under their group, replacing any TemplateName parent.
                case "EtlGrain":
                    hasEtl = true;
                    yield return detail with { ParentName = IDerivationService.EtlKindNodeName };
                    break;

                case "SimulatorGrain":
                    hasSimulator = true;
                    yield return detail with { ParentName = IDerivationService.SimulatorKindNodeName };
                    break;

                case "MetricGrain":
                    hasMetric = true;
                    yield return detail with { ParentName = IDerivationService.MetricKindNodeName };
                    break;

                case "ScheduleGrain":
                    hasSchedule = true;
                    yield return detail with { ParentName = IDerivationService.ScheduleKindNodeName };
                    break;

                case "SplitterGrain":
                    hasSplitter = true;
                    yield return detail with { ParentName = IDerivationService.SplitterKindNodeName };
                    break;

                // Template items are grouped by Kind case-insensitively, so "Scope" and "SCOPE"
                // both match "scope". A null Kind or any other value keeps the item's own parent
                // and sets no flag.
                case "TemplateGrain":
                    var kind = detail.Kind?.ToLower();
                    DerivationItemDetails node;
                    switch (kind)
                    {
                        case "scope":
                            node = detail with { ParentName = IDerivationService.ScopeKindNodeName };
                            hasScope = true;
                            break;

                        case "base":
                            node = detail with { ParentName = IDerivationService.BasicKindNodeName };
                            hasBasic = true;
                            break;

                        default:
                            node = detail;
                            break;
                    }

                    yield return node;
                    break;

                case "MnemoSchemeGrain":
                    hasMnemoScheme = true;
                    yield return detail with { ParentName = IDerivationService.MnemoSchemeKindNodeName };
                    break;
            }
        }

        // Each group node is yielded after every item, in the flag order listed above.
        if (hasScope)
        {
            yield return GetScopeKindNode();
        }

        if (hasBasic)
        {
            yield return GetBasicKindNode();
        }

        if (hasConnector)
        {
            yield return GetConnectorKindNode();
        }

        if (hasEtl)
        {
            yield return GetEtlKindNode();
        }

        if (hasSimulator)
        {
            yield return GetSimulatorKindNode();
        }

        if (hasMetric)
        {
            yield return GetMetricKindNode();
        }

        if (hasSchedule)
        {
            yield return GetScheduleKindNode();
        }

        if (hasSplitter)
        {
            yield return GetSplitterKindNode();
        }

        if (hasMnemoScheme)
        {
            yield return GetMnemoSchemeKindNode();
        }
    }

    /// <summary>
    /// Root node with a null parent and a null kind. Every group factory below names
    /// ProjectNodeName as its parent. Display names come from the localized Translation resources.
    /// </summary>
    private static DerivationItemDetails GetProjectNode()
    {
        return new DerivationItemDetails(
            IDerivationService.ProjectNodeName,
            "Project",
            Translation.Nodes_Project,
            null,
            null);
    }

    /// <summary>
    /// Each group factory builds a new record whose Type equals its GetArtificialNode key, so a
    /// node can be rebuilt from its Type.
    /// </summary>
    private static DerivationItemDetails GetScopeKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.ScopeKindNodeName,
            "ScopeKind",
            Translation.Nodes_ScopeKind,
            null,
            IDerivationService.ProjectNodeName);
    }

    private static DerivationItemDetails GetBasicKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.BasicKindNodeName,
            "BasicKind",
            Translation.Nodes_BasicKind,
            null,
            IDerivationService.ProjectNodeName);
    }

    /// <summary>
    /// Built here, but emitted last by AddArtificialNodes.
    /// </summary>
    private static DerivationItemDetails GetMnemoSchemeKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.MnemoSchemeKindNodeName,
            "MnemoSchemes",
            Translation.Nodes_MnemoSchemeKind,
            null,
            IDerivationService.ProjectNodeName);
    }

    private static DerivationItemDetails GetConnectorKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.ConnectorKindNodeName,
            "Connectors",
            Translation.Nodes_Connectors,
            null,
            IDerivationService.ProjectNodeName);
    }

    private static DerivationItemDetails GetEtlKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.EtlKindNodeName,
            "ETL",
            Translation.Nodes_Etl,
            null,
            IDerivationService.ProjectNodeName);
    }

    private static DerivationItemDetails GetSimulatorKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.SimulatorKindNodeName,
            "Simulators",
            Translation.Nodes_Simulators,
            null,
            IDerivationService.ProjectNodeName);
    }

    private static DerivationItemDetails GetMetricKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.MetricKindNodeName,
            "Metrics",
            Translation.Nodes_Metrics,
            null,
            IDerivationService.ProjectNodeName);
    }

    private static DerivationItemDetails GetScheduleKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.ScheduleKindNodeName,
            "Schedules",
            Translation.Nodes_Schedule,
            null,
            IDerivationService.ProjectNodeName);
    }

    /// <summary>
    /// Emitted after Schedules and before MnemoSchemes by AddArtificialNodes.
    /// </summary>
    private static DerivationItemDetails GetSplitterKindNode()
    {
        return new DerivationItemDetails(
            IDerivationService.SplitterKindNodeName,
            "Splitters",
            Translation.Nodes_Splitters,
            null,
            IDerivationService.ProjectNodeName);
    }
}
