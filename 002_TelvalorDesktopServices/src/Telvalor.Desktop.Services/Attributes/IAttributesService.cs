/*
 * Contract for reading and changing attribute definitions. The bool results report whether a
 * change went through, and creation returns the attribute from the server's response.
 */
namespace Telvalor.Desktop.Services.Attributes;

using Core.Api.Contracts.Attributes;
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IAttributesService
{
    Task<IReadOnlyList<AttributeDto>> GetAttributes();
    Task<bool> DeleteAttribute(string attributeName);
    Task<bool> UpdateAttribute(AttributeDto attribute);
    Task<AttributeDto> CreateAttribute(AttributeDto attribute);
}
