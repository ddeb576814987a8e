/*
 * Describes a metric: its display data and attributes, the function applied to its sources, its
 * astronomical and technical time windows, the history range, and audit fields. It builds the
 * metric's full variable set from the variable and handler collections held by the base
 * definition. Embedded and plain variables go into the factory as one sequence, with templated
 * variables and handlers passed separately.
 */
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Variable;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvalor.Desktop.Services.Metric
{
    public record MetricAstronomicalWindowsConfig(TimeSpan Offset, IReadOnlyCollection<MetricWindow> Windows);

    public record MetricDefinition(
        string Name,
        string DisplayName,
        string Description,
        AttributeDefinition[] Attributes,
        bool IsEnabled,
        string Function,
        IReadOnlyList<MetricSource> Sources,
        MetricAstronomicalWindowsConfig AstronomicalWindowsConfig,
        MetricTechnicalWindowsConfig TechnicalWindowsConfig,
        DateTime HistoryFrom,
        DateTime HistoryTo,
        string CreatedBy,
        string UpdatedBy,
        DateTime CreatedAt,
        DateTime UpdatedAt)
        : TechnoObjectDefinition(Name, DisplayName, Description, Attributes, CreatedBy, UpdatedBy, CreatedAt, UpdatedAt)
    {
        public override IEnumerable<VariableWithHandlers> GetAllVariables()
        {
            // Because the method is an iterator, this factory call runs only when the result is
            // first enumerated, and runs again on each new enumeration.
            IEnumerable<VariableWithHandlers> variables = VariableWithHandlersFactory.Create(
                EmbeddedVariables.Concat(Variables),
                TemplatedVariables,
                Handlers,
                TemplatedHandlers);

            foreach (var variable in variables)
            {
                yield return variable;
            }
        }

        /// <summary>
        /// Embedded names come first, then plain, then templated. Handlers are left out, and
        /// duplicate names are kept.
        /// </summary>
        public override IEnumerable<string> GetAllVariableNames() => EmbeddedVariables.Concat(Variables).Concat(TemplatedVariables).Select(x => x.Name);
    }
}
