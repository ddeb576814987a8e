/*
 * Describes a scope as an immutable record built on TechnoObjectDefinition, adding a set of
 * templated attributes next to the inherited attributes, variables and handlers. The constructor
 * forwards every shared value to the base by name and keeps only TemplatedAttributes itself. The
 * two overrides flatten the scope's variable lists: one pairs variables with handlers through
 * VariableWithHandlersFactory, the other returns names only. A matching Deconstruct exposes all
 * fifteen values in constructor order.
 */
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvalor.Desktop.Services.Scope
{
    public record ScopeDefinition : TechnoObjectDefinition
    {
        /// <summary>
        /// Kept separately from the inherited Attributes and never passed to the base constructor,
        /// so it has to be copied by hand here and in Deconstruct.
        /// </summary>
        public AttributeDefinition[] TemplatedAttributes { get; init; }

        public ScopeDefinition(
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
            DateTime UpdatedAt) : base(
            Name: Name,
            DisplayName: DisplayName,
            Description: Description,
            TemplateName: TemplateName,
            Attributes: Attributes,
            Variables: Variables,
            TemplatedVariables: TemplatedVariables,
            EmbeddedVariables: EmbeddedVariables,
            Handlers: Handlers,
            TemplatedHandlers: TemplatedHandlers,
            CreatedBy: CreatedBy,
            UpdatedBy: UpdatedBy,
            CreatedAt: CreatedAt,
            UpdatedAt: UpdatedAt)
        {
            this.TemplatedAttributes = TemplatedAttributes;
        }

        /// <summary>
        /// Because this is an iterator method, the factory call is deferred until the sequence is
        /// first enumerated and runs again on every enumeration. Embedded variables are placed
        /// before the scope's own variables in one list, while templated variables, handlers and
        /// templated handlers reach the factory as separate arguments.
        /// </summary>
        public override IEnumerable<VariableWithHandlers> GetAllVariables()
        {
            var variables = VariableWithHandlersFactory.Create(
                EmbeddedVariables.Concat(Variables),
                TemplatedVariables,
                Handlers,
                TemplatedHandlers);

            foreach(var variable in variables)
            {
                yield return variable;
            }
        }

        /// <summary>
        /// Names come out in the order embedded, own, then templated, and duplicates across the
        /// lists are kept. A null array makes Concat throw ArgumentNullException when this is
        /// called.
        /// </summary>
        public override IEnumerable<string> GetAllVariableNames()
        {
            return EmbeddedVariables.Concat(Variables)
                .Concat(TemplatedVariables)
                .Select(x => x.Name);
        }

        /// <summary>
        /// The out parameters follow the constructor's order, so a positional pattern on a
        /// ScopeDefinition must list all fifteen values in that sequence.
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
}
