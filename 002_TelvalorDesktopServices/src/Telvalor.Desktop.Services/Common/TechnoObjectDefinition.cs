/*
 * Abstract base record for a definition's metadata, attributes, variables and handlers, kept apart
 * as instance, templated and embedded arrays. Derived records decide how to list all variables and
 * their names.
 */
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Common;

public abstract record TechnoObjectDefinition(
    string Name,
    string DisplayName,
    string Description,
    string TemplateName,
    AttributeDefinition[] Attributes,
    VariableDefinition[] Variables,
    VariableDefinition[] TemplatedVariables,
    VariableDefinition[] EmbeddedVariables,
    HandlerDefinition[] Handlers,
    HandlerDefinition[] TemplatedHandlers,
    string CreatedBy,
    string UpdatedBy,
    DateTime CreatedAt,
    DateTime UpdatedAt) : IDefinition
{
    /// <summary>
    /// Constructor for definitions without a template. TemplateName becomes empty, the templated
    /// arrays start empty, and null variable, embedded or handler arguments become empty arrays.
    /// </summary>
    protected TechnoObjectDefinition(
        string Name,
        string DisplayName,
        string Description,
        AttributeDefinition[] Attributes,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAt,
        DateTime UpdatedAt,
        VariableDefinition[]? Variables = null,
        VariableDefinition[]? EmbeddedVariables = null,
        HandlerDefinition[]? Handlers = null)
        : this(Name, DisplayName, Description, string.Empty, Attributes, Variables ?? [], [], EmbeddedVariables ?? [],
            Handlers ?? [], [], CreatedBy, UpdatedBy, CreatedAt, UpdatedAt)
    {
    }

    public abstract IEnumerable<VariableWithHandlers> GetAllVariables();
    
    public abstract IEnumerable<string> GetAllVariableNames();
}
