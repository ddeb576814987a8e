/*
 * Empty Exception subclass; with no declared constructors, only the parameterless one exists.
 */
namespace Telvalor.Desktop.Services.Exceptions;

public class AuthorizationServerUnavailableException : Exception
{
}
