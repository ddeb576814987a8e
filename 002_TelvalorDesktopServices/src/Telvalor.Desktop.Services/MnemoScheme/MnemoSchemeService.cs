/*
 * Wraps the server's mnemo-scheme endpoint to create, read, update and delete schemes over the
 * shared HTTP service. Each method first checks the matching read or write role, then maps a
 * MnemoSchemeDefinition to a request contract or a response back to a definition, turning UTC
 * timestamps into local time. Failures are handled unevenly: create and get log the error and
 * return null, while delete and update log it and rethrow. The role check sits outside each try
 * block, so an UnauthorizedAccessException always reaches the caller rather than being logged or
 * turned into null.
 */
using Flurl;
using Microsoft.Extensions.Logging;
using Telvalor.Core.Api.Contracts.Common;
using Telvalor.Core.Api.Contracts.MnemoScheme.Get;
using Telvalor.Core.Api.Contracts.MnemoScheme.Put;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Common;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.MnemoScheme;
using Telvalor.Desktop.Services.User;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Post = Telvalor.Core.Api.Contracts.MnemoScheme.Post;



namespace Telvalor.Desktop.Services.MnemoScheme
{
    public class MnemoSchemeService : IMnemoSchemeService
    {        
        private const string Endpoint = "mnemo-scheme";
        private readonly IHttpService _service;
        private readonly IEmbeddedVariableDisplayNameService _embeddedVariableDisplayNameService;
        private readonly IUserRoles _userRoles;
        private readonly ILogger<MnemoSchemeService> _logger;

        public MnemoSchemeService(
            IHttpService service,
            IEmbeddedVariableDisplayNameService embeddedVariableDisplayNameService,
            IUserRoles userRoles,
            ILogger<MnemoSchemeService> logger)          
        {
            _service = service;
            _embeddedVariableDisplayNameService = embeddedVariableDisplayNameService;
            _userRoles = userRoles;
            _logger = logger;
        }

        public async Task<MnemoSchemeDefinition> CreateAsync(MnemoSchemeDefinition definition)
        {
            // A missing write role throws before any request is built, so no HTTP call is made.
            if (!_userRoles.WriteMnemoscheme.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // ToDictionary throws on duplicate attribute names; that exception is caught
                // below, so the method returns null.
                var request = new Post.CreateMnemoSchemeRequest(
                    definition.Name,
                    definition.DisplayName,
                    definition.Description,
                    definition.Attributes.ToDictionary(x => x.Name, x => x.Value), 
                    definition.SchemeDefinition);

                var url = _service.Url.AppendPathSegment(Endpoint);
                
                var response = await _service.PostAsync<
                    Post.CreateMnemoSchemeRequest,
                    Post.CreateMnemoSchemeResponse>(url, request);

                _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables.MnemoScheme);

                // The definition is rebuilt from the server's response rather than the input, so
                // server-set audit fields are filled in.
                return new MnemoSchemeDefinition(
                    response.Name,
                    response.DisplayName,
                    response.Description,
                    response.SchemeDescription,
                    response.Attributes.ToDefinitionArray(),
                    response.CreatedBy,
                    response.UpdatedBy,
                    response.CreatedAtUtc.ToLocalTime(),
                    response.UpdatedAtUtc.ToLocalTime());
            }
            catch (Exception e)
            {
                // Null is the only failure signal, so callers must check for it before using the
                // result.
                _logger.LogError(e, "Unable to create mnemoscheme");
                return null;
            }
        }


        public async Task DeleteAsync(string mnemoSchemeName)
        {
            if (!_userRoles.WriteMnemoscheme.Authorized)
            {
                throw new UnauthorizedAccessException();
            }
            
            try
            {
                // The name travels as an anonymous request object instead of a path segment,
                // unlike GetAsync.
                var request = new { Name = mnemoSchemeName };

                var url = _service.Url.AppendPathSegment(Endpoint);
                await _service.DeleteAsync(url, request);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to delete mnemoscheme");
                // Rethrowing with a bare throw keeps the original stack trace, so callers see the
                // HTTP failure.
                throw;
            }
        }

        public async Task<MnemoSchemeDefinition> GetAsync(string mnemoSchemeName, CancellationToken cancellationToken)
        {
            if (!_userRoles.ReadMnemoscheme.Authorized)
            {
                throw new UnauthorizedAccessException();
            }

            try
            {
                // The name becomes its own path segment, giving for example mnemo-scheme/Boiler1.
                var url = _service.Url.AppendPathSegments(Endpoint, mnemoSchemeName);
                
                var response = await _service
                    .GetAsync<GetMnemoSchemeResponse>(url, cancellationToken);

                _embeddedVariableDisplayNameService.GetEmbeddedVariableDisplayName(ObjectWithEmbeddedVariables.MnemoScheme);

                return new MnemoSchemeDefinition(
                    response.Name,
                    response.DisplayName,
                    response.Description,
                    response.SchemeDescription,
                    response.Attributes.ToDefinitionArray(),
                    response.CreatedBy,
                    response.UpdatedBy,
                    response.CreatedAtUtc.ToLocalTime(),
                    response.UpdatedAtUtc.ToLocalTime());
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to get mnemoscheme");
                // Cancellation also ends here, since OperationCanceledException is caught as an
                // Exception, so a cancelled read returns null rather than throwing.
                return null;
            }
        }

        public async Task<UpdateResult> UpdateAsync(MnemoSchemeDefinition definition)
        {
            if (!_userRoles.WriteMnemoscheme.Authorized)
            {
                throw new UnauthorizedAccessException();
            }
            
            try
            {
                // Update sends the same fields as create, using the PUT contract, to the same
                // collection URL.
                var request = new UpdateMnemoSchemeRequest(
                    definition.Name,
                    definition.DisplayName,
                    definition.Description,
                    definition.Attributes.ToDictionary(x => x.Name, x => x.Value),
                    definition.SchemeDefinition);

                var url = _service.Url.AppendPathSegment(Endpoint);

                var response = await _service.PutAsync<
                    UpdateMnemoSchemeRequest,
                    TechnoObjectUpdateResponse>(url, request);

                // Only the updater and the local update time come back, so callers keep their own
                // copy of the other fields.
                return new UpdateResult(response.UpdatedBy, response.UpdatedAtUtc.ToLocalTime());

            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unable to update mnemoscheme");
                throw;
            }
        }
    }
}
