/*
 * Declares IDefinition, a marker interface with no members.
 */
namespace Telvalor.Desktop.Services.Common;

public interface IDefinition
{
}
