/*
 * Maps each kind of object that carries embedded variables to a table from embedded variable name
 * to localized display name. The constructor builds the whole table once. One lookup returns a
 * single kind's table, and the other merges every kind into one new flat dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Telvalor.Desktop.Localization;

namespace Telvalor.Desktop.Services.EmbeddedVars;

public class EmbeddedVariablesDisplayNameService : IEmbeddedVariableDisplayNameService
{
    /// <summary>
    /// Outer key is the object kind. Each inner dictionary maps a raw variable name, each starting
    /// with an underscore, to a Translation string. The strings are read once, when the service is
    /// constructed.
    /// </summary>
    private readonly Dictionary<ObjectWithEmbeddedVariables, Dictionary<string, string>> 
        _variables;

    public EmbeddedVariablesDisplayNameService()
    {
        this._variables = new Dictionary<ObjectWithEmbeddedVariables, Dictionary<string, string>>()
        {
            {ObjectWithEmbeddedVariables.Scope, 
                new Dictionary<string, string>()
                {
                    {"_ActiveAlarmsCount", Translation.Scope_Embedded_ActiveAlarmsCount},
                    {"_TicketedAlarmsCount", Translation.Scope_Embedded_TicketedAlarmsCount}
                }
            },
            {ObjectWithEmbeddedVariables.Connector, 
                new Dictionary<string, string>()
                {
                    {"_TotalBatchesReceived", Translation.Connector_Embedded_TotalBatchesReceived},
                    {"_TotalArchiveBatchesReceived", Translation.Connector_Embedded_TotalArchiveBatchesReceived},
                    {"_TotalTagsReceived", Translation.Connector_Embedded_TotalTagsReceived},
                    {"_TotalArchiveTagsReceived", Translation.Connector_Embedded_TotalArchiveTagsReceived},
                    {"_TagsCount", Translation.Connector_Embedded_TagsCount},
                    {"_SourceReadTimeMs", Translation.Connector_Embedded_SourceReadTimeMs},
                    {"_PreviousNetworkWriteTimeMs", Translation.Connector_Embedded_PreviousNetworkWriteTimeMs},
                    {"_PreviousDiskWriteTimeMs", Translation.Connector_Embedded_PreviousDiskWriteTimeMs},
                    {"_PreviousDiskReadTimeMs", Translation.Connector_Embedded_PreviousDiskReadTimeMs}
                }
            },
            {ObjectWithEmbeddedVariables.Etl, 
                new Dictionary<string, string>()
                {
                    {"_LoadedCount", Translation.Etl_Embedded_LoadedCount},
                    {"_Error", Translation.Etl_Embedded_Error},
                    {"_StreamerSecondsLag", Translation.Etl_Embedded_StreamerSecondsLag},
                    {"_ExtractorSecondsLeft", Translation.Etl_Embedded_ExtractorSecondsLeft},
                }
            }
        };
    }
    
    public Dictionary<string, string> GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables objectType)
    {
        // For a known kind, the stored inner dictionary itself is returned, so a caller that
        // changes it alters later results. An unknown kind gets a fresh empty dictionary rather
        // than null.
        if (this._variables.TryGetValue(objectType, out var displayNames))
        {
            return displayNames;
        }
        return new Dictionary<string, string>();
    }

    public Dictionary<string, string> GetEmbeddedVariableDisplayName()
    {
        // ToDictionary throws ArgumentException if a name appears under two kinds. All the names
        // listed above are distinct, so merging them succeeds.
        return this._variables.Values.SelectMany(dict => dict)
            .ToDictionary(pair => pair.Key, pair => pair.Value);
    }
}
