/*
 * Extends the shared techno-object definition with the scheme's definition text and gives two
 * views of its variables: every variable paired with its handlers, and the flat list of variable
 * names.
 */
using Telvalor.Core.Api.Contracts.MnemoScheme;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.MnemoScheme;

public record MnemoSchemeDefinition(
  string Name, 
  string DisplayName,
  string Description,
  string SchemeDefinition, 
  AttributeDefinition[] Attributes, 
  string CreatedBy, 
  string UpdatedBy,
  DateTime CreatedAt,
  DateTime UpdatedAt)
  : TechnoObjectDefinition(
    Name, 
    DisplayName, 
    Description, 
    Attributes, 
    CreatedBy, 
    UpdatedBy,
    CreatedAt,
    UpdatedAt)
{
  public override IEnumerable<VariableWithHandlers> GetAllVariables()
  {
    IEnumerable<VariableWithHandlers> all = VariableWithHandlersFactory.Create(
      EmbeddedVariables.Concat(Variables),
      TemplatedVariables,
      Handlers,
      TemplatedHandlers);

    // Re-yielding makes this an iterator, so the factory runs only when enumeration starts, and
    // again on each new enumeration.
    foreach (VariableWithHandlers item in all)
    {
      yield return item;
    }
  }

  public override IEnumerable<string> GetAllVariableNames()
  {
    // Names come embedded first, then regular, then templated; a name repeated across these sets
    // appears more than once.
    return EmbeddedVariables
      .Concat(Variables)
      .Concat(TemplatedVariables)
      .Select(x => x.Name);
  }
}
