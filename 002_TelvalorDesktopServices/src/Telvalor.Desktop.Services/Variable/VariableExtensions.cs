/*
 * Converts API transfer objects to local definition records and back, for plain, tagged and
 * simulator variables. The DTOs carry no object name, so each conversion into a record takes it as
 * an argument, and each conversion back drops it. The array helpers project with LINQ and
 * materialize at once with ToArray, so an empty input yields an empty array. The embedded variants
 * also rename variables from a lookup and filter one name out.
 */
using System.Collections.Generic;
using System.Linq;
using Telvalor.Core.Api.Contracts.Variable;
using Telvalor.Desktop.Services.Simulator;

namespace Telvalor.Desktop.Services.Variable;

public static class VariableExtensions
{
    /// <summary>
    /// The record shares the DTO's Attributes dictionary instance instead of copying it, so a
    /// change through either object shows in the other. The DTO's IsPersistence maps to
    /// IsPersistent.
    /// </summary>
    public static VariableDefinition ToDefinition(
        this VariableDefinitionDto dto,
        string                     objectName)
    {
        return new VariableDefinition(dto.Name,
                                      dto.DisplayName,
                                      objectName,
                                      dto.Kind,
                                      dto.Attributes,
                                      dto.IsPersistence,
                                      dto.IsHistorize);
    }

    /// <summary>
    /// embeddedVars maps variable names to display names. With {"Temp": "Temperature"} and dto.Name
    /// "Temp", the result has DisplayName "Temperature"; a name that is not a key keeps
    /// dto.DisplayName. A null dto.Name makes TryGetValue throw ArgumentNullException.
    /// </summary>
    public static VariableDefinition ToEmbeddedDefinition(
        this VariableDefinitionDto                 dto,
        string                                     objectName,
        Dictionary<string, string>                 embeddedVars)
    {
        // The lookup uses whatever key comparer the caller's dictionary was built with, so case
        // sensitivity is the caller's choice.
        bool isEmbedded = embeddedVars.TryGetValue(dto.Name, out string displayName);

        return new VariableDefinition(dto.Name,
                                      isEmbedded ? displayName : dto.DisplayName,
                                      objectName,
                                      dto.Kind,
                                      dto.Attributes,
                                      dto.IsPersistence,
                                      dto.IsHistorize);
    }

    public static VariableDefinition[] ToDefinitionArray(
        this IEnumerable<VariableDefinitionDto> dto,
        string                                  objectName)
    {
        return dto.Select(x => x.ToDefinition(objectName)).ToArray();
    }

    public static VariableDefinition[] ToEmbeddedDefinitionArray(
        this IEnumerable<VariableDefinitionDto>    dto,
        string                                     objectName,
        Dictionary<string, string>                 embeddedVars)
    {
        // Entries named exactly "_TicketedAlarmsCount" (ordinal, case-sensitive) are removed
        // before mapping, so the result can be shorter than the input.
        return dto.Where(x => x.Name != "_TicketedAlarmsCount")
                  .Select(x => x.ToEmbeddedDefinition(objectName, embeddedVars)).ToArray();
    }

    /// <summary>
    /// Chosen by overload resolution on the DTO type; it also copies TagId and ValueDeadBand, and a
    /// null dead band stays null.
    /// </summary>
    public static TaggedVariableDefinition ToDefinition(
        this TaggedVariableDefinitionDto dto,
        string                           objectName)
    {
        return new TaggedVariableDefinition(dto.TagId,
                                            dto.Name,
                                            dto.DisplayName,
                                            objectName,
                                            dto.Kind,
                                            dto.Attributes,
                                            dto.IsPersistence,
                                            dto.IsHistorize,
                                            dto.ValueDeadBand);
    }

    public static TaggedVariableDefinition[] ToDefinitionArray(
        this IEnumerable<TaggedVariableDefinitionDto> dto,
        string                                        objectName)
    {
        return dto.Select(x => x.ToDefinition(objectName)).ToArray();
    }

    /// <summary>
    /// Same mapping as the plain case, plus AmplitudeOffset.
    /// </summary>
    public static SimulatorVariableDefinition ToDefinition(
        this SimulatorVariableDefinitionDto dto,
        string                              objectName)
    {
        return new SimulatorVariableDefinition(dto.Name,
                                               dto.DisplayName,
                                               objectName,
                                               dto.Kind,
                                               dto.Attributes,
                                               dto.IsPersistence,
                                               dto.IsHistorize,
                                               dto.AmplitudeOffset);
    }

    public static SimulatorVariableDefinition[] ToDefinitionArray(
        this IEnumerable<SimulatorVariableDefinitionDto> dto,
        string                                           objectName)
    {
        return dto.Select(x => x.ToDefinition(objectName)).ToArray();
    }

    /// <summary>
    /// The object name is dropped, and a null Attributes becomes a new empty dictionary, so the DTO
    /// never carries null attributes. Turning the result back into a record needs the object name
    /// supplied again.
    /// </summary>
    public static VariableDefinitionDto ToDto(
        this  VariableDefinition definition)
    {
        return new VariableDefinitionDto(definition.Name,
                                         definition.DisplayName,
                                         definition.Kind,
                                         definition.IsPersistent,
                                         definition.IsHistorize,
                                         definition.Attributes ?? new Dictionary<string, string>());
    }

    /// <summary>
    /// Eager projection; a null sequence makes Select throw ArgumentNullException.
    /// </summary>
    public static VariableDefinitionDto[] ToDtoArray(
        this IEnumerable<VariableDefinition> definition)
    {
        return definition.Select(x => x.ToDto()).ToArray();

    }
    public static TaggedVariableDefinitionDto ToDto(
        this TaggedVariableDefinition definition)
    {
        // TagId goes first and ValueDeadBand last in the DTO constructor; Attributes sits after
        // the two flags, unlike the record's order.
        return new TaggedVariableDefinitionDto(definition.TagId,
                                               definition.Name,
                                               definition.DisplayName,
                                               definition.Kind,
                                               definition.IsPersistent,
                                               definition.IsHistorize,
                                               definition.Attributes ?? new Dictionary<string, string>(),
                                               definition.ValueDeadBand);
    }

    public static TaggedVariableDefinitionDto[] ToDtoArray(
        this  IEnumerable<TaggedVariableDefinition> definition)
    {
        return definition.Select(x => x.ToDto()).ToArray();
    }

    public static SimulatorVariableDefinitionDto ToDto(
        this  SimulatorVariableDefinition definition)
    {
        // This constructor takes AmplitudeOffset first and Attributes before the flags, so its
        // positional order differs from the record's.
        return new SimulatorVariableDefinitionDto(definition.AmplitudeOffset,
                                                  definition.Name,
                                                  definition.DisplayName,
                                                  definition.Kind,
                                                  definition.Attributes ?? new Dictionary<string, string>(),
                                                  definition.IsPersistent,
                                                  definition.IsHistorize);
    }

    public static SimulatorVariableDefinitionDto[] ToDtoArray(
        this  IEnumerable<SimulatorVariableDefinition> definition)
    {
        return definition.Select(x => x.ToDto()).ToArray();
    }
}
