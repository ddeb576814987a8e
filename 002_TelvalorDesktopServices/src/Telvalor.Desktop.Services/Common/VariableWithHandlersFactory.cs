/*
 * Pairs each variable definition with its handlers, lazily. Templated variables come first, each
 * taking the templated handlers for its name, with any matching instance handler merged in. Plain
 * variables follow, taking only the instance handlers with their name.
 */
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Common;

public static class VariableWithHandlersFactory
{
    public static IEnumerable<VariableWithHandlers> Create(
        IEnumerable<VariableDefinition> variables,
        IEnumerable<VariableDefinition> templatedVariables,
        IReadOnlyList<HandlerDefinition> instanceHandlers,
        IReadOnlyList<HandlerDefinition> templatedHandlers)
    {
        foreach (var variable in templatedVariables)
        {
            var handlers = new List<HandlerDefinition>();
            
            // Only templated handlers drive this loop, so an instance handler whose kind has no
            // templated counterpart for that variable is left out here.
            foreach (var templatedHandler in templatedHandlers.Where(h => h.VariableName == variable.Name))
            {
                // Try to find an instance override
                var instanceHandler = instanceHandlers.FirstOrDefault(x => 
                    x.HandlerKind == templatedHandler.HandlerKind && 
                    x.VariableName == templatedHandler.VariableName);
                
                var merged = instanceHandler != null 
                    ? HandlerDefinition.Merge(templatedHandler, instanceHandler) 
                    : templatedHandler;
                
                handlers.Add(merged);
            }
            
            // Because this uses yield, nothing runs until the result is enumerated, and each new
            // enumeration rebuilds the handler lists.
            yield return new VariableWithHandlers(variable, handlers);
        }

        foreach (var variable in variables)
        {
            var handlers = instanceHandlers
                .Where(x => x.VariableName == variable.Name)
                .ToArray();
            
            yield return new VariableWithHandlers(variable, handlers);
        }
    }
}
