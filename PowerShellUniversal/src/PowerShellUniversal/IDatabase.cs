/*
 * Describes the storage layer as one object. It offers generic insert, delete, update and read
 * calls usable with any IModel type, two maintenance calls, a logging facade, and one typed
 * ITable<T> property per stored entity kind. Callers either use the generic methods, passing the
 * entity type as a type argument, or reach a specific table through its property.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace PowerShellUniversal
{
    public interface IDatabase
    {
        // Crud API
        void Insert<T>(T item) where T : IModel;
        void Delete<T>(T item) where T : IModel;
        void Update<T>(T item) where T : IModel;
        IEnumerable<T> Get<T>() where T : IModel;
        /// <summary>
        /// Seed and FailOrphanedJobs take no arguments and return nothing, so their effects are
        /// seen only through the tables afterwards.
        /// </summary>
        void Seed();
        void FailOrphanedJobs();
        // Tables
        ITable<AccessControl> AccessControls { get; }
        ITable<Activation> Activations { get; }
        ITable<AppToken> AppTokens { get; }
        ITable<AuthenticationMethod> AuthenticationMethods { get; }
        ITable<PSUBreakpoint> Breakpoints { get; }
        ITable<Computer> Computers { get; }
        ITable<Dashboard> Dashboards { get; }
        ITable<DashboardPage> DashboardPages { get; }
        ITable<DashboardComponent> DashboardComponents { get; }
        ITable<DashboardFramework> DashboardFrameworks { get; }
        ITable<DashboardLog> DashboardLogs { get; }
        ITable<Endpoint> Endpoints { get; }
        ITable<EndpointDocumentation> EndpointDocumentation { get; }
        ITable<GitStatus> GitStatus { get; }
        ITable<GitSettings> GitSettings { get; }
        ITable<ExecutionEnvironment> ExecutionEnvironments { get; }
        ITable<PSUFile> Files { get; }
        ITable<FileAssociation> FileAssociations { get; }
        ITable<Folder> Folders { get; }
        ITable<HealthCheck> HealthChecks { get; }
        ITable<HotKey> HotKeys { get; }
        ITable<Identity> Identities { get; }
        ITable<Job> Jobs { get; }
        ITable<JobFeedback> JobFeedback { get; }
        ITable<JobParameter> JobParameters { get; }
        ITable<JobPipelineOutput> JobPipelineOutput { get; }
        ITable<JobLog> JobLogs { get; }
        ITable<JobOutput> JobOutput { get; }
        ITable<License> Licenses { get; }
        ITable<LoggingTarget> LoggingTargets { get; }
        ITable<PowerShellMiddleware> Middleware { get; }
        ITable<Module> Modules { get; }
        ITable<Page> Pages { get; }
        ITable<ProtocolHandler> ProtocolHandlers { get; }
        ITable<PublishedFolder> PublishedFolders { get; }
        ITable<Schedule> Schedules { get; }
        ITable<Script> Scripts { get; }
        ITable<ScriptTag> ScriptTags { get; }
        ITable<SecretVariable> Secrets { get; }
        ITable<Settings> Settings { get; }
        ITable<SystemEvent> SystemEvents { get; }
        ITable<Tag> Tags { get; }
        ITable<Translation> Translations { get; }
        ITable<RateLimitRule> RateLimitRules { get; }
        ITable<Role> Roles { get; }
        ITable<UserSession> UserSessions { get; }
        ITable<Upload> Uploads { get; }
        ITable<Variable> Variables { get; }
        ITable<DbVersion> DbVersions { get; }
        ITable<JobPipelineOutput> JobPipelineFiles { get; }
        ITable<Terminal> Terminals { get; }
        ITable<TerminalInstance> TerminalInstances { get; }
        ITable<TerminalHistory> TerminalHistories { get; }
        ITable<Trigger> Triggers { get; }
        ITable<LoginPage> LoginPages { get; }
        ITable<Notification> Notifications { get; }
        ITable<EventHub> EventHubs { get; }
        ITable<EventHubConnection> EventHubConnections { get; }
        /// <summary>
        /// Logging is the one member that is not an ITable&lt;T&gt;. Log entries are reached
        /// through IDatabaseLogging's count, query and truncate calls.
        /// </summary>
        IDatabaseLogging Logging { get; }
        ITable<LogExport> LogExports { get; }
        ITable<VariableValue> VariableValues { get; }
    }
}
