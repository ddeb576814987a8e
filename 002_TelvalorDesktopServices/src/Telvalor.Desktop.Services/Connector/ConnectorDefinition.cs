/*
 * Holds a connector's editable definition as an immutable record that extends the shared
 * techno-object definition with a reserve flag, a connector configuration, a timestamp flag and
 * tagged variables. The constructor hands the common parts to the base record and keeps only the
 * connector-specific parts here. Both variable accessors merge embedded, ordinary and tagged
 * variables in that order, so tagged variables take part in the same handler wiring and name
 * listing as the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Variable;
using Telvalor.Desktop.Services.Handler;

namespace Telvalor.Desktop.Services.Connector;

/// <summary>
/// As a record with init-only properties, a with expression can copy a definition while replacing
/// one part, such as the configuration or the tagged variables.
/// </summary>
public record ConnectorDefinition: TechnoObjectDefinition
{
    /// <summary>
    /// Creates new instance of <see cref="ConnectorDefinition"/>
    /// </summary>
    public ConnectorDefinition(
        string Name,
        string DisplayName,
        string Description,
        bool? HasReserve,
        ConnectorConfigurationDefinition ConnectorConfiguration,
        bool UseConnectorTimestamp,
        AttributeDefinition[] Attributes,
        VariableDefinition[] Variables,
        VariableDefinition[] EmbeddedVariables,
        TaggedVariableDefinition[] TaggedVariables,
        HandlerDefinition[] Handlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAt,
        DateTime UpdatedAt)
        : base(Name, DisplayName, Description, Attributes, CreatedBy, UpdatedBy, CreatedAt, UpdatedAt,
            Variables, EmbeddedVariables, Handlers)
    {
        // HasReserve is nullable, so null stays distinct from an explicit false;
        // ConnectorService.CreateAsync always passes false here.
        this.HasReserve = HasReserve;
        this.ConnectorConfiguration = ConnectorConfiguration;
        this.UseConnectorTimestamp = UseConnectorTimestamp;
        this.TaggedVariables = TaggedVariables;
    }

    /// <summary>
    /// Признак наличия у коннктора резервного протокола общения.
    /// </summary>
    public bool? HasReserve { get; init; }

    /// <summary>
    /// Конфигурация коннектора
    /// </summary>
    public ConnectorConfigurationDefinition ConnectorConfiguration { get; init; }

    /// <summary>
    /// Признак использования временной метки коннектора.
    /// </summary>
    public bool UseConnectorTimestamp { get; init; }
    
    /// <summary>
    /// Tagged variables live here rather than in the base record, yet both variable accessors below
    /// merge them in, and the array must not be null because Concat throws on a null source.
    /// </summary>
    public TaggedVariableDefinition[] TaggedVariables { get; init; }

    /// <summary>
    /// Возвращает собранные массивы переменных
    /// </summary>
    public override IEnumerable<VariableWithHandlers> GetAllVariables()
    {
        // The iterator body runs only when the caller starts enumerating, so the concatenation and
        // the factory call happen lazily and again on each new enumeration.
        var source = EmbeddedVariables.Concat(Variables).Concat(TaggedVariables);
        // Templated variables and handlers, inherited from the base record, go to the factory as
        // separate arguments instead of joining the concatenated source.
        var variables = VariableWithHandlersFactory.Create(source, TemplatedVariables, Handlers, TemplatedHandlers);
        foreach (var variable in variables)
        {
            yield return variable;
        }
    }

    /// <summary>
    /// Получает имена создаваемых переменных
    /// </summary>
    public override IEnumerable<string> GetAllVariableNames()
    {
        // Unlike GetAllVariables, templated variables are appended straight into the name list,
        // giving the order embedded, ordinary, tagged, templated; duplicate names are kept.
        return EmbeddedVariables.Concat(Variables).Concat(TaggedVariables).Concat(TemplatedVariables).Select(x => x.Name);
    }

    /// <summary>
    /// Out parameters follow the constructor's order, so deconstruction yields the same fifteen
    /// values the constructor takes; inherited templated members are not included.
    /// </summary>
    public void Deconstruct(out string Name, out string DisplayName, out string Description, out bool? HasReserve,
        out ConnectorConfigurationDefinition ConnectorConfiguration, out bool UseConnectorTimestamp,
        out AttributeDefinition[] Attributes, out VariableDefinition[] Variables, out VariableDefinition[] EmbeddedVariables,
        out TaggedVariableDefinition[] TaggedVariables, out HandlerDefinition[] Handlers, out string CreatedBy,
        out string UpdatedBy, out DateTime CreatedAt, out DateTime UpdatedAt)
    {
        Name = this.Name;
        DisplayName = this.DisplayName;
        Description = this.Description;
        HasReserve = this.HasReserve;
        ConnectorConfiguration = this.ConnectorConfiguration;
        UseConnectorTimestamp = this.UseConnectorTimestamp;
        Attributes = this.Attributes;
        Variables = this.Variables;
        EmbeddedVariables = this.EmbeddedVariables;
        TaggedVariables = this.TaggedVariables;
        Handlers = this.Handlers;
        CreatedBy = this.CreatedBy;
        UpdatedBy = this.UpdatedBy;
        CreatedAt = this.CreatedAt;
        UpdatedAt = this.UpdatedAt;
    }
}
