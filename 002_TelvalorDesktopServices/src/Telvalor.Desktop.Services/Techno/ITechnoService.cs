/*
 * Declares two GetDetails overloads: full details for one name, and display names and types for a
 * collection of names.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telvalor.Core.Api.Contracts.Techno;

namespace Telvalor.Desktop.Services.Techno;

public interface ITechnoService
{
    Task<GetTechnoDetailsResponse> GetDetails(string name);

    Task<GetTechnoDisplayNameAndTypeResponse> GetDetails(IReadOnlyCollection<string> names);
}
