/*
 * Converts handler definitions between the API contract DTO and the front-end record, field by
 * field in the same order: kind, variable name, parameter values.
 */
using Telvalor.Core.Api.Contracts.Handler;

namespace Telvalor.Desktop.Services.Handler
{
    public static class HandlerExtensions
    {
        public static HandlerDefinition ToDefinition(this HandlerDefinitionDto dto) =>
            new(dto.HandlerKind, dto.VariableName, dto.HandlerParamValues);

        /// <summary>
        /// ToArray enumerates the source once, at call time; an empty source gives an empty array.
        /// </summary>
        public static HandlerDefinition[] ToDefinitionArray(this IEnumerable<HandlerDefinitionDto> dto) =>
            dto.Select(x => x.ToDefinition()).ToArray();
        
        public static HandlerDefinitionDto ToDto(this HandlerDefinition definition) =>
            new(definition.HandlerKind, definition.VariableName, definition.HandlerParamValues);
        
        public static HandlerDefinitionDto[] ToDtoArray(this IEnumerable<HandlerDefinition> definition) =>
            definition.Select(x => x.ToDto()).ToArray();
    }
}
