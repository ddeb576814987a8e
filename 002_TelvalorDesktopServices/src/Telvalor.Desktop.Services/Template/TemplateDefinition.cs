/*
 * Gathers a template's identity, audit names and timestamps with its attributes, variables and
 * handlers into one immutable record, exposed through the shared IDefinition interface.
 */
using System;
using Telvalor.Core.Api.Contracts.TemplateAttributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Template;

public record TemplateDefinition(
        string Name,
        string DisplayName,
        string Kind,
        string Description,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAt,
        DateTime UpdatedAt,
        TemplateAttributeDefinition[] Attributes,
        VariableDefinition[] Variables, 
        HandlerDefinition[] Handlers)
    : IDefinition;
