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

        public void Insert<T>(T item) where T : IModel => Table<T>().Insert(item);

        public void Delete<T>(T item) where T : IModel => Table<T>().Delete(item);

        public void Update<T>(T item) where T : IModel => Table<T>().Update(item);

        public IEnumerable<T> Get<T>() where T : IModel => Table<T>().Get();

        public void Seed()
        {
        }

        public void FailOrphanedJobs()
        {
        }

        public IDatabaseLogging Logging => null;

        public ITable<AccessControl> AccessControls => Table<AccessControl>();
        public ITable<Activation> Activations => Table<Activation>();
        public ITable<AppToken> AppTokens => Table<AppToken>();
        public ITable<AuthenticationMethod> AuthenticationMethods => Table<AuthenticationMethod>();
        public ITable<PSUBreakpoint> Breakpoints => Table<PSUBreakpoint>();
        public ITable<Computer> Computers => Table<Computer>();
        public ITable<Dashboard> Dashboards => Table<Dashboard>();
        public ITable<DashboardPage> DashboardPages => Table<DashboardPage>();
        public ITable<DashboardComponent> DashboardComponents => Table<DashboardComponent>();
        public ITable<DashboardFramework> DashboardFrameworks => Table<DashboardFramework>();
        public ITable<DashboardLog> DashboardLogs => Table<DashboardLog>();
        public ITable<Endpoint> Endpoints => Table<Endpoint>();
        public ITable<EndpointDocumentation> EndpointDocumentation => Table<EndpointDocumentation>();
        public ITable<GitStatus> GitStatus => Table<GitStatus>();
        public ITable<GitSettings> GitSettings => Table<GitSettings>();
        public ITable<ExecutionEnvironment> ExecutionEnvironments => Table<ExecutionEnvironment>();
        public ITable<PSUFile> Files => Table<PSUFile>();
        public ITable<FileAssociation> FileAssociations => Table<FileAssociation>();
        public ITable<Folder> Folders => Table<Folder>();
        public ITable<HealthCheck> HealthChecks => Table<HealthCheck>();
        public ITable<HotKey> HotKeys => Table<HotKey>();
        public ITable<Identity> Identities => Table<Identity>();
        public ITable<Job> Jobs => Table<Job>();
        public ITable<JobFeedback> JobFeedback => Table<JobFeedback>();
        public ITable<JobParameter> JobParameters => Table<JobParameter>();
        public ITable<JobPipelineOutput> JobPipelineOutput => Table<JobPipelineOutput>();
        public ITable<JobLog> JobLogs => Table<JobLog>();
        public ITable<JobOutput> JobOutput => Table<JobOutput>();
        public ITable<License> Licenses => Table<License>();
        public ITable<LoggingTarget> LoggingTargets => Table<LoggingTarget>();
        public ITable<PowerShellMiddleware> Middleware => Table<PowerShellMiddleware>();
        public ITable<Module> Modules => Table<Module>();
        public ITable<Page> Pages => Table<Page>();
        public ITable<ProtocolHandler> ProtocolHandlers => Table<ProtocolHandler>();
        public ITable<PublishedFolder> PublishedFolders => Table<PublishedFolder>();
        public ITable<Schedule> Schedules => Table<Schedule>();
        public ITable<Script> Scripts => Table<Script>();
        public ITable<ScriptTag> ScriptTags => Table<ScriptTag>();
        public ITable<SecretVariable> Secrets => Table<SecretVariable>();
        public ITable<Settings> Settings => Table<Settings>();
        public ITable<SystemEvent> SystemEvents => Table<SystemEvent>();
        public ITable<Tag> Tags => Table<Tag>();
        public ITable<Translation> Translations => Table<Translation>();
        public ITable<RateLimitRule> RateLimitRules => Table<RateLimitRule>();
        public ITable<Role> Roles => Table<Role>();
        public ITable<UserSession> UserSessions => Table<UserSession>();
        public ITable<Upload> Uploads => Table<Upload>();
        public ITable<Variable> Variables => Table<Variable>();
        public ITable<DbVersion> DbVersions => Table<DbVersion>();
        public ITable<JobPipelineOutput> JobPipelineFiles { get; } = new InMemoryTable<JobPipelineOutput>();
        public ITable<Terminal> Terminals => Table<Terminal>();
        public ITable<TerminalInstance> TerminalInstances => Table<TerminalInstance>();
        public ITable<TerminalHistory> TerminalHistories => Table<TerminalHistory>();
        public ITable<Trigger> Triggers => Table<Trigger>();
        public ITable<LoginPage> LoginPages => Table<LoginPage>();
        public ITable<Notification> Notifications => Table<Notification>();
        public ITable<EventHub> EventHubs => Table<EventHub>();
        public ITable<EventHubConnection> EventHubConnections => Table<EventHubConnection>();
        public ITable<LogExport> LogExports => Table<LogExport>();
        public ITable<VariableValue> VariableValues => Table<VariableValue>();
    }
}
