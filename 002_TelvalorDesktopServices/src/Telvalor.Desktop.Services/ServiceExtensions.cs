/*
 * Registers an infinite-timeout HttpClient and a set of interface-to-implementation bindings in a
 * dependency injection container. The public entry point adds the shared client and the general
 * services, then calls the private helper for the remaining group. Every binding is a singleton,
 * so each container builds one instance per interface and reuses it for the container's lifetime.
 * Calling the entry point twice adds duplicate descriptors and a second HttpClient; a
 * single-service resolve then returns the last registration.
 */
using System.Net.Http;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Telvalor.Desktop.Services.Alarm;
using Telvalor.Desktop.Services.Attributes;
using Telvalor.Desktop.Services.Auth;
using Telvalor.Desktop.Services.Backup;
using Telvalor.Desktop.Services.Basic;
using Telvalor.Desktop.Services.Connector;
using Telvalor.Desktop.Services.Data;
using Telvalor.Desktop.Services.Derivation;
using Telvalor.Desktop.Services.Discovery;
using Telvalor.Desktop.Services.EmbeddedVars;
using Telvalor.Desktop.Services.Etl;
using Telvalor.Desktop.Services.Handbook;
using Telvalor.Desktop.Services.Hierarchy;
using Telvalor.Desktop.Services.History;
using Telvalor.Desktop.Services.Http;
using Telvalor.Desktop.Services.Metric;
using Telvalor.Desktop.Services.Metric.Recalculation;
using Telvalor.Desktop.Services.MnemoScheme;
using Telvalor.Desktop.Services.Permission;
using Telvalor.Desktop.Services.Scope;
using Telvalor.Desktop.Services.Simulator;
using Telvalor.Desktop.Services.Splitter;
using Telvalor.Desktop.Services.Techno;
using Telvalor.Desktop.Services.Template;
using Telvalor.Desktop.Services.Timetables;
using Telvalor.Desktop.Services.User;
using Telvalor.Desktop.Services.Validation;
using Telvalor.Desktop.Services.Variable;

namespace Telvalor.Desktop.Services;

public static class ServiceExtensions
{
    /// <summary>
    /// Returns the same collection it was given, so calls can be chained in startup code.
    /// </summary>
    public static IServiceCollection AddTelvalorHttpServices(this IServiceCollection services)
    {
        // An infinite timeout means the client itself never cancels a slow request; any time limit
        // has to come from cancellation tokens passed by callers.
        var client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        // Registered as a ready instance, so every consumer that asks for HttpClient gets this one
        // object rather than a new client per service.
        services.AddSingleton(client);
        services.AddSingleton<IHttpService, HttpService>();
        services.AddSingleton<IEmbeddedVariableDisplayNameService, EmbeddedVariablesDisplayNameService>();
        services.AddSingleton<IAuthorizationService, AuthorizationService>();
        services.AddSingleton<IUserRoles, UserRoles>();

        services.AddSingleton<IDiscoveryService, DiscoveryService>();
        services.AddSingleton<IValidationService, ValidationService>();
        services.AddSingleton<IDerivationService, DerivationService>();
        services.AddSingleton<IHierarchyService, HierarchyService>();
        services.AddSingleton<IVariableService, VariableService>();
        services.AddSingleton<IAlarmsService, AlarmsService>();
        services.AddSingleton<IDataService, DataService>();
        services.AddSingleton<IHistoryService, HistoryService>();
        services.AddSingleton<IHandbookService, HandbookService>();
        services.AddSingleton<IAttributesService, AttributesService>();
        services.AddSingleton<IPermissionService, PermissionService>();
        services.AddSingleton<IUserService, User.UserService>();
        services.AddSingleton<IBackupFileService, BackupFileService>();

        // Registration order does not matter for dependencies between these services, because the
        // container resolves constructor dependencies only when a service is first requested.
        AddCrudServices(services);

        return services;
    }

    /// <summary>
    /// Adds the second group of singleton bindings to the collection passed in; it has no return
    /// value and relies on the caller to return the collection.
    /// </summary>
    private static void AddCrudServices(IServiceCollection services)
    {
        services.AddSingleton<ITemplateService, TemplateService>();
        services.AddSingleton<IScopeService, ScopeService>();
        services.AddSingleton<IBasicService, BasicService>();
        services.AddSingleton<IConnectorService, ConnectorService>();
        services.AddSingleton<IEtlService, EtlService>();
        services.AddSingleton<ISimulatorService, SimulatorService>();
        services.AddSingleton<IMetricService, MetricService>();
        services.AddSingleton<IRecalculationService, RecalculationService>();
        services.AddSingleton<ITechnoService, TechnoService>();
        services.AddSingleton<IScheduleService, ScheduleService>();
        services.AddSingleton<ISplitterService, SplitterService>();
        services.AddSingleton<IBackupService, BackupService>();
        services.AddSingleton<IMnemoSchemeService, MnemoSchemeService>();
    }
}
