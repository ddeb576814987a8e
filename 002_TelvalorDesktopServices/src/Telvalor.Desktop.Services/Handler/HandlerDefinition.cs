namespace Telvalor.Desktop.Services.Handler
{
    /// <summary>
    /// FrontEnd counterpart for <see cref="Telvalor.Core.Api.Contracts.Handler.HandlerDefinitionDto"/>
    /// </summary>
    /// <param name="HandlerKind">Name of the handler class. For example: log, webhook, worker,
    /// join.</param>
    /// <param name="VariableName">The name of the variable this handler will work with.</param>
    /// <param name="HandlerParamValues">The parameter values of the handler. These will generally
    /// depend on which type of handler is chosen.</param>
    /// <see cref="Telvalor.Core.Api.Contracts.Handler.HandlerDefinitionDto"/>
    /// <example>{HandlerKind="log", VariableName="machine1", HandlerParamValues={}}</example>
    public record HandlerDefinition(string HandlerKind, string VariableName, Dictionary<string, string> HandlerParamValues)
    {
        /// <summary>
        /// Combines a template with an instance that has the same kind and variable name; otherwise
        /// it throws ArgumentException. Instance values win on key clashes. Example: template {a=1,
        /// b=2} and instance {b=3} give {a=1, b=3}.
        /// </summary>
        public static HandlerDefinition Merge(
            HandlerDefinition template,
            HandlerDefinition instance)
        {
            if (template.HandlerKind != instance.HandlerKind)
                throw new ArgumentException($"Different handler kinds: {template.HandlerKind} and " +
                                            $"{instance.HandlerKind}");
            if (template.VariableName != instance.VariableName)
                throw new ArgumentException($"Different variable names: {template.VariableName} and " +
                                            $"{instance.VariableName}");
            // A new dictionary is filled, so neither input's dictionary is changed.
            var handlerParamValues = new Dictionary<string, string>();
            foreach (var (key, value) in template.HandlerParamValues)
            {
                handlerParamValues[key] = value;
            }
            foreach (var (key, value) in instance.HandlerParamValues)
            {
                handlerParamValues[key] = value;
            }

            return instance with
            {
                HandlerParamValues = handlerParamValues
            };
        }
    }
}
