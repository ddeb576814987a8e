/*
 * Declares fetching variables for the given descriptions. The response may be null.
 */
using Telvalor.Core.Api.Contracts.Variable;
using System.Threading.Tasks;

namespace Telvalor.Desktop.Services.Variable;

public interface IVariableService
{
    Task<GetVariablesResponse?> GetVariables(VariableDescription[] items);
}
