/*
 * Client for the server's simulator resource, with one method for each of get, create, update and
 * delete. Each method maps between SimulatorDefinition and the request or response contracts and
 * calls IHttpService on its base Url plus the simulator path segment. Only GetAsync checks a user
 * role, and only GetAsync puts the simulator name in the path; the other methods send their data
 * to the bare collection path. Get and create log failures and return null, while update and
 * delete log and rethrow, so callers need different error handling for each. Server timestamps
 * arrive in UTC and are converted to local time.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Simulator.Get;
using Telvalor.Core.Api.Contracts.Simulator.Post;
using Telvalor.Core.Api.Contracts.Simulator.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.User;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvalor.Desktop.Services.Handler;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services.Simulator
{
    public class SimulatorService : ISimulatorService
    {
        /// <summary>
        /// Path segment added to the service's base Url by every method in this class.
        /// </summary>
        private const string Endpoint = "simulator";
        private readonly IHttpService _service;
        private readonly IUserRoles _userRoles;
        private readonly ILogger<SimulatorService> _logger;

        public SimulatorService(IHttpService service, IUserRoles userRoles, ILogger<SimulatorService> logger)
        {
            _service = service;
            _userRoles = userRoles;
            _logger = logger;
        }

        public async Task<SimulatorDefinition> GetAsync(string name, CancellationToken cancellationToken)
        {
            // The check sits before the try block, so UnauthorizedAccessException reaches the
            // caller instead of being logged and turned into null.
            if (!_userRoles.ReadSimulator.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                var url = _service
                    .Url
                    .AppendPathSegments(
                        Endpoint,
                        name);
                var response = await _service.GetAsync<GetSimulatorResponse>(url, cancellationToken);
                
                // The definition is rebuilt entirely from the response, so the caller gets the
                // server's values, including CreatedBy, UpdatedBy and the UTC timestamps converted
                // to local time.
                return new SimulatorDefinition(
                    response.Name,
                    response.DisplayName,
                    response.Description,
                    response.IsEnabled,
                    response.Sample,
                    response.Type,
                    response.Attributes.ToDefinitionArray(),
                    response.Parameters,
                    response.Variables.ToDefinitionArray(response.Name),
                    response.Handlers.ToDefinitionArray(),
                    response.CreatedBy,
                    response.UpdatedBy,
                    response.CreatedAtUtc.ToLocalTime(),
                    response.UpdatedAtUtc.ToLocalTime()
                );
            }
            catch(Exception exc)
            {
                _logger.LogError(exc, "Unable to get simulator");
                // Any exception from the request or the mapping, cancellation included, ends here
                // as null after logging. Callers must check for null and cannot tell the causes
                // apart.
                return null;
            }
        }

        public async Task<SimulatorDefinition> CreateAsync(SimulatorDefinition definition)
        {
            try
            {
                // ToDictionary keys attributes by Name, so two attributes with the same name throw
                // ArgumentException, which the catch below logs and turns into null.
                var request = new CreateSimulatorRequest(
                    Name: definition.Name,
                    DisplayName: definition.DisplayName,
                    Description: definition.Description,
                    Attributes: definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                    IsEnabled: definition.IsEnabled,
                    Sample: definition.Sample,
                    Type: definition.Type,
                    Parameters: definition.Parameters,
                    Variables: definition.Variables.ToDtoArray(),
                    Handlers: definition.Handlers.ToDtoArray());
                var url = _service.Url.AppendPathSegment(Endpoint);
                var response = await _service.PostAsync<CreateSimulatorRequest, CreateSimulatorResponse>(url, request);
                
                // The result comes from the server's reply and not from the input, so values the
                // server fills in or changes replace the caller's.
                return new SimulatorDefinition(
                    response.Name,
                    response.DisplayName,
                    response.Description,
                    response.IsEnabled,
                    response.Sample,
                    response.Type,
                    response.Attributes.ToDefinitionArray(),
                    response.Parameters,
                    response.Variables.ToDefinitionArray(response.Name),
                    response.Handlers.ToDefinitionArray(),
                    response.CreatedBy,
                    response.UpdatedBy,
                    response.CreatedAtUtc.ToLocalTime(),
                    response.UpdatedAtUtc.ToLocalTime()
                );
            }
            catch(Exception exc)
            {
                _logger.LogError(exc, "Unable to create simulator");
                return null;
            }
        }

        public async Task<UpdateResult> UpdateAsync(SimulatorDefinition definition)
        {
            try
            {
                // Uses the same mapping as CreateAsync, including the ToDictionary failure on
                // duplicate attribute names, but here that exception is rethrown.
                var request = new UpdateSimulatorRequest(
                    Name: definition.Name,
                    DisplayName: definition.DisplayName,
                    Description: definition.Description,
                    Attributes: definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                    IsEnabled: definition.IsEnabled,
                    Sample: definition.Sample,
                    Type: definition.Type,
                    Parameters: definition.Parameters,
                    Variables: definition.Variables.ToDtoArray(),
                    Handlers: definition.Handlers.ToDtoArray());
                var url = _service.Url.AppendPathSegment(Endpoint);
                // PUT goes to the collection path with the name only in the request body. The
                // reply carries just the updater and the update time, not a full definition.
                var response = await _service.PutAsync<UpdateSimulatorRequest, Core.Api.Contracts.Common.TechnoObjectUpdateResponse>(url, request);
                
                return new UpdateResult(
                    response.UpdatedBy,
                    response.UpdatedAtUtc.ToLocalTime()
                );
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Unable to update simulator");
                // A bare throw keeps the original stack trace after the error is logged.
                throw;
            }
        }
        
        public async Task DeleteAsync(string name)
        {
            try
            {
                // The name travels only in this anonymous object passed to DeleteAsync, since the
                // URL is the bare collection path.
                var request = new { Name = name };
                var url = _service.Url.AppendPathSegment(Endpoint);
                await _service.DeleteAsync(url, request);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Unable to delete simulator");
                throw;
            }
        }
    }
}
