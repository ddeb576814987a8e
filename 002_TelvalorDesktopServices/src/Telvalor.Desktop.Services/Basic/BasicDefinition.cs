/*
 * Describes a basic techno-object definition. It adds template-applied attributes to the base
 * definition and defines how its variables and handlers are combined. GetAllVariables merges
 * embedded and own variables with templated variables and both handler sets through
 * VariableWithHandlersFactory, while GetAllVariableNames lists only their names. The custom
 * Deconstruct mirrors the constructor order, so positional deconstruction lines up with the
 * constructor parameters.
 */
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Basic;

/// <summary>
/// Unlike the base definition, this record also carries attributes that come from its template.
/// </summary>
public record BasicDefinition : TechnoObjectDefinition
{
    /// <summary>
    /// Creates new instance of <see cref="BasicDefinition"/>
    /// </summary>
    public BasicDefinition(
        string Name,
        string DisplayName,
        string Description,
        string TemplateName, 
        AttributeDefinition[] Attributes, 
        AttributeDefinition[] TemplatedAttributes,
        VariableDefinition[] Variables, 
        VariableDefinition[] TemplatedVariables, 
        VariableDefinition[] EmbeddedVariables,
        HandlerDefinition[] Handlers,
        HandlerDefinition[] TemplatedHandlers,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAt,
        DateTime UpdatedAt) 
        : base(Name, DisplayName, Description,TemplateName, Attributes, Variables, TemplatedVariables, 
            EmbeddedVariables, Handlers, TemplatedHandlers, CreatedBy, UpdatedBy, CreatedAt, UpdatedAt)
    {
        // The base constructor receives no templated attributes, so this record stores them
        // itself. Without this assignment the property would stay null.
        this.TemplatedAttributes = TemplatedAttributes;
    }
    
    /// <summary>
    /// Possibility to declare attributes that will be applied
    /// after changing in the template.
    /// </summary>
    public AttributeDefinition[] TemplatedAttributes { get; init; }

    /// <summary>
    /// Builds the combined variable list from all five variable and handler arrays.
    /// </summary>
    public override IEnumerable<VariableWithHandlers> GetAllVariables()
    {
        // Embedded variables are concatenated ahead of own variables into one sequence. Templated
        // variables and both handler sets are passed to the factory as separate arguments.
        var result = VariableWithHandlersFactory.Create(
        EmbeddedVariables.Concat(Variables),
            TemplatedVariables, Handlers, TemplatedHandlers);
        // Because this method is an iterator, the factory call above runs only when enumeration
        // starts, and it runs again for each new enumeration.
        foreach (var variable in result)
        {
            yield return variable;
        }
    }
    
    /// <inheritdoc />
    public override IEnumerable<string> GetAllVariableNames() =>
        EmbeddedVariables
            .Concat(Variables)
            .Concat(TemplatedVariables)
            .Select(x => x.Name);
    
    /// <summary>
    /// Parameters follow the constructor order, with TemplatedAttributes sixth, right after
    /// Attributes. A positional pattern such as var (name, displayName, ...) = definition therefore
    /// receives values in constructor order.
    /// </summary>
    public void Deconstruct(
        out string Name,
        out string DisplayName,
        out string Description,
        out string TemplateName,
        out AttributeDefinition[] Attributes,
        out AttributeDefinition[] TemplatedAttributes,
        out VariableDefinition[] Variables,
        out VariableDefinition[] TemplatedVariables,
        out VariableDefinition[] EmbeddedVariables,
        out HandlerDefinition[] Handlers,
        out HandlerDefinition[] TemplatedHandlers,
        out string CreatedBy,
        out string UpdatedBy,
        out DateTime CreatedAt,
        out DateTime UpdatedAt)
    {
        Name = this.Name;
        DisplayName = this.DisplayName;
        Description = this.Description;
        TemplateName = this.TemplateName;
        Attributes = this.Attributes;
        TemplatedAttributes = this.TemplatedAttributes;
        Variables = this.Variables;
        TemplatedVariables = this.TemplatedVariables;
        EmbeddedVariables = this.EmbeddedVariables;
        Handlers = this.Handlers;
        TemplatedHandlers = this.TemplatedHandlers;
        CreatedBy = this.CreatedBy;
        UpdatedBy = this.UpdatedBy;
        CreatedAt = this.CreatedAt;
        UpdatedAt = this.UpdatedAt;
    }
}
