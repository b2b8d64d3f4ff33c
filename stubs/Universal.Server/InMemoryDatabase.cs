// Stand-in for a database plug-in, which the server loads and hands on as an IDatabase: every
// table keeps its rows in memory, and the seed file of the stand-in's database mode fills them.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using PowerShellUniversal;

namespace Universal.Server
{
    public class InMemoryDatabase : IDatabase
    {
        private readonly Dictionary<Type, object> _tables = new Dictionary<Type, object>();

        /// <summary>
        /// Loads jobs, scripts, notifications, settings and execution environments from a JSON
        /// file with one array for each of those tables.
        /// </summary>
        public static InMemoryDatabase Load(string seedFile)
        {
            var seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedFile));
            var database = new InMemoryDatabase();
            seed.Jobs?.ForEach(database.Insert);
            seed.Scripts?.ForEach(database.Insert);
            seed.Notifications?.ForEach(database.Insert);
            seed.Settings?.ForEach(database.Insert);
            seed.ExecutionEnvironments?.ForEach(database.Insert);
            return database;
        }

        private InMemoryTable<T> Table<T>() where T : IModel
        {
            if (!_tables.TryGetValue(typeof(T), out var table))
            {
                _tables[typeof(T)] = table = new InMemoryTable<T>();
            }

            return (InMemoryTable<T>)table;
        }

        public void Insert<T>(T item) where T : IModel
        {
            Table<T>().Insert(item);
        }

        public void Delete<T>(T item) where T : IModel
        {
            Table<T>().Delete(item);
        }

        public void Update<T>(T item) where T : IModel
        {
            Table<T>().Update(item);
        }

        public IEnumerable<T> Get<T>() where T : IModel
        {
            return Table<T>().Get();
        }

        public void Seed()
        {
        }

        public void FailOrphanedJobs()
        {
        }

        public IDatabaseLogging Logging { get { return null; } }

        public ITable<AccessControl> AccessControls { get { return Table<AccessControl>(); } }
        public ITable<Activation> Activations { get { return Table<Activation>(); } }
        public ITable<AppToken> AppTokens { get { return Table<AppToken>(); } }
        public ITable<AuthenticationMethod> AuthenticationMethods { get { return Table<AuthenticationMethod>(); } }
        public ITable<PSUBreakpoint> Breakpoints { get { return Table<PSUBreakpoint>(); } }
        public ITable<Computer> Computers { get { return Table<Computer>(); } }
        public ITable<Dashboard> Dashboards { get { return Table<Dashboard>(); } }
        public ITable<DashboardPage> DashboardPages { get { return Table<DashboardPage>(); } }
        public ITable<DashboardComponent> DashboardComponents { get { return Table<DashboardComponent>(); } }
        public ITable<DashboardFramework> DashboardFrameworks { get { return Table<DashboardFramework>(); } }
        public ITable<DashboardLog> DashboardLogs { get { return Table<DashboardLog>(); } }
        public ITable<Endpoint> Endpoints { get { return Table<Endpoint>(); } }
        public ITable<EndpointDocumentation> EndpointDocumentation { get { return Table<EndpointDocumentation>(); } }
        public ITable<GitStatus> GitStatus { get { return Table<GitStatus>(); } }
        public ITable<GitSettings> GitSettings { get { return Table<GitSettings>(); } }
        public ITable<ExecutionEnvironment> ExecutionEnvironments { get { return Table<ExecutionEnvironment>(); } }
        public ITable<PSUFile> Files { get { return Table<PSUFile>(); } }
        public ITable<FileAssociation> FileAssociations { get { return Table<FileAssociation>(); } }
        public ITable<Folder> Folders { get { return Table<Folder>(); } }
        public ITable<HealthCheck> HealthChecks { get { return Table<HealthCheck>(); } }
        public ITable<HotKey> HotKeys { get { return Table<HotKey>(); } }
        public ITable<Identity> Identities { get { return Table<Identity>(); } }
        public ITable<Job> Jobs { get { return Table<Job>(); } }
        public ITable<JobFeedback> JobFeedback { get { return Table<JobFeedback>(); } }
        public ITable<JobParameter> JobParameters { get { return Table<JobParameter>(); } }
        public ITable<JobPipelineOutput> JobPipelineOutput { get { return Table<JobPipelineOutput>(); } }
        public ITable<JobLog> JobLogs { get { return Table<JobLog>(); } }
        public ITable<JobOutput> JobOutput { get { return Table<JobOutput>(); } }
        public ITable<License> Licenses { get { return Table<License>(); } }
        public ITable<LoggingTarget> LoggingTargets { get { return Table<LoggingTarget>(); } }
        public ITable<PowerShellMiddleware> Middleware { get { return Table<PowerShellMiddleware>(); } }
        public ITable<Module> Modules { get { return Table<Module>(); } }
        public ITable<Page> Pages { get { return Table<Page>(); } }
        public ITable<ProtocolHandler> ProtocolHandlers { get { return Table<ProtocolHandler>(); } }
        public ITable<PublishedFolder> PublishedFolders { get { return Table<PublishedFolder>(); } }
        public ITable<Schedule> Schedules { get { return Table<Schedule>(); } }
        public ITable<Script> Scripts { get { return Table<Script>(); } }
        public ITable<ScriptTag> ScriptTags { get { return Table<ScriptTag>(); } }
        public ITable<SecretVariable> Secrets { get { return Table<SecretVariable>(); } }
        public ITable<Settings> Settings { get { return Table<Settings>(); } }
        public ITable<SystemEvent> SystemEvents { get { return Table<SystemEvent>(); } }
        public ITable<Tag> Tags { get { return Table<Tag>(); } }
        public ITable<Translation> Translations { get { return Table<Translation>(); } }
        public ITable<RateLimitRule> RateLimitRules { get { return Table<RateLimitRule>(); } }
        public ITable<Role> Roles { get { return Table<Role>(); } }
        public ITable<UserSession> UserSessions { get { return Table<UserSession>(); } }
        public ITable<Upload> Uploads { get { return Table<Upload>(); } }
        public ITable<Variable> Variables { get { return Table<Variable>(); } }
        public ITable<DbVersion> DbVersions { get { return Table<DbVersion>(); } }
        public ITable<JobPipelineOutput> JobPipelineFiles { get; } = new InMemoryTable<JobPipelineOutput>();
        public ITable<Terminal> Terminals { get { return Table<Terminal>(); } }
        public ITable<TerminalInstance> TerminalInstances { get { return Table<TerminalInstance>(); } }
        public ITable<TerminalHistory> TerminalHistories { get { return Table<TerminalHistory>(); } }
        public ITable<Trigger> Triggers { get { return Table<Trigger>(); } }
        public ITable<LoginPage> LoginPages { get { return Table<LoginPage>(); } }
        public ITable<Notification> Notifications { get { return Table<Notification>(); } }
        public ITable<EventHub> EventHubs { get { return Table<EventHub>(); } }
        public ITable<EventHubConnection> EventHubConnections { get { return Table<EventHubConnection>(); } }
        public ITable<LogExport> LogExports { get { return Table<LogExport>(); } }
        public ITable<VariableValue> VariableValues { get { return Table<VariableValue>(); } }
    }
}
