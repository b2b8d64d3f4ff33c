/*
 * Declares the contract a caller uses to reach the server's management operations: lifecycle,
 * debugger handoff, dashboard registration, and reads, creates, updates and removals for the
 * stored entities, plus job, terminal, cache, module, translation and logging calls. Every member
 * is asynchronous. The two lifecycle calls return Task and the rest return ValueTask or
 * ValueTask<T>. Single results mostly come back wrapped in Response<T> and lists as
 * IEnumerable<T>. Ids and names travel in wrapper types such as LongRequest, StringRequest,
 * BoolRequest and JobIdRequest, while two calls take a plain bool beside their main argument.
 */
using System.Threading.Tasks;
using System.ServiceModel;
using System.Collections.Generic;
using UniversalAutomation;
using UniversalAutomation.ViewModels;

namespace PowerShellUniversal
{
    /// <summary>
    /// ServiceContract from System.ServiceModel marks the interface as a service contract, so a
    /// framework that reads this attribute can expose its methods as remote operations.
    /// </summary>
    [ServiceContract]
    public interface IClient
    {
        /// <summary>
        /// The two lifecycle calls return Task, while every other member returns ValueTask or
        /// ValueTask&lt;T&gt;.
        /// </summary>
        Task StartAsync();
        Task StopAsync();
        // Debugger
        ValueTask<Response<DebugAction>> BreakpointHitAsync(BreakpointHit breakpointHit);
        ValueTask SetDebugResultAsync(DebugResult result);
        // Dashboards
        ValueTask<Response<DashboardComponent>> AddDashboardComponent(DashboardComponent dashboardComponent);
        ValueTask<Response<DashboardFramework>> AddDashboardFramework(DashboardFramework item);
        // Get
        ValueTask<IEnumerable<AppToken>> GetAppTokens();
        ValueTask<IEnumerable<AppToken>> GetAppTokensByIdentity(Identity identity);
        /// <summary>
        /// Ids travel as LongRequest and names or paths as StringRequest, while job reads use their
        /// own JobIdRequest.
        /// </summary>
        ValueTask<Response<AppToken>> GetAppToken(LongRequest id);
        ValueTask<IEnumerable<Computer>> GetComputers();
        ValueTask<Response<Computer>> GetComputer(LongRequest id);
        ValueTask<IEnumerable<Dashboard>> GetDashboards();
        ValueTask<Response<Dashboard>> GetDashboard(LongRequest id);
        ValueTask<IEnumerable<DashboardFramework>> GetDashboardFrameworks();
        ValueTask<Response<EndpointDocumentation>> GetEndpointDocumentation(LongRequest id);
        ValueTask<Response<Endpoint>> GetEndpoint(LongRequest id);
        ValueTask<IEnumerable<Endpoint>> GetEndpoints();
        ValueTask<IEnumerable<EndpointDocumentation>> GetEndpointDocumentation();
        ValueTask<IEnumerable<Endpoint>> GetEndpoints(StringRequest url);
        ValueTask<Response<ExecutionEnvironment>> GetEnvironment(LongRequest id);
        ValueTask<Response<ExecutionEnvironment>> GetEnvironmentByName(StringRequest name);
        ValueTask<Response<EnvironmentConfig>> GetEnvironmentConfig(ExecutionEnvironment environment);
        ValueTask<IEnumerable<ExecutionEnvironment>> GetEnvironments();
        ValueTask<Response<Folder>> GetFolder(LongRequest id);
        /// <summary>
        /// GetFolder, GetRole, GetTag and GetTrigger are each overloaded on LongRequest versus
        /// StringRequest. The compile-time type of the argument therefore decides between the
        /// overload taking an id and the one taking a name or path.
        /// </summary>
        ValueTask<Response<Folder>> GetFolder(StringRequest path);
        ValueTask<IEnumerable<Folder>> GetChildFolders(LongRequest id);
        ValueTask<IEnumerable<Folder>> GetFolders();
        ValueTask<IEnumerable<GitStatus>> GetGitStatus();
        ValueTask<Response<Identity>> GetIdentity(LongRequest id);
        ValueTask<Response<Identity>> GetIdentityByName(StringRequest name);
        ValueTask<IEnumerable<Identity>> GetIdentities();
        /// <summary>
        /// The three job listings take a JobPagedViewModel and return the same type, so the request
        /// settings and the returned page share one object type.
        /// </summary>
        ValueTask<JobPagedViewModel> GetJobs(JobPagedViewModel viewModel);
        ValueTask<JobPagedViewModel> GetJobsByIdentity(JobPagedViewModel viewModel);
        ValueTask<JobPagedViewModel> GetJobsByScript(JobPagedViewModel viewModel);
        ValueTask<Response<Job>> GetJob(JobIdRequest id);
        ValueTask<IEnumerable<JobFeedback>> GetJobFeedback(JobIdRequest jobId);
        ValueTask<Response<JobLog>> GetJobLog(JobIdRequest jobId);
        ValueTask<IEnumerable<JobParameter>> GetJobParameter(JobIdRequest jobId);
        ValueTask<IEnumerable<JobPipelineOutput>> GetJobPipelineOutput(JobIdRequest jobId);
        ValueTask<Response<Role>> GetRole(StringRequest name);
        ValueTask<Response<Role>> GetRole(LongRequest id);
        ValueTask<IEnumerable<Role>> GetRoles();
        ValueTask<Response<Schedule>> GetSchedule(LongRequest id);
        /// <summary>
        /// GetSchedules returns List&lt;Schedule&gt;, where the neighbouring list reads return
        /// IEnumerable&lt;T&gt;.
        /// </summary>
        ValueTask<List<Schedule>> GetSchedules();
        ValueTask<IEnumerable<Schedule>> GetSchedulesByIdentity(Identity identity);
        ValueTask<IEnumerable<Schedule>> GetSchedulesByScript(Script script);
        ValueTask<Response<Script>> GetScript(LongRequest id);
        ValueTask<Response<Script>> GetScriptByName(StringRequest name);
        ValueTask<IEnumerable<Script>> GetScripts();
        ValueTask<IEnumerable<Script>> GetScriptsByFolder(Folder folder);
        ValueTask<IEnumerable<Script>> GetScriptsByIdentity(Identity folder);
        ValueTask<IEnumerable<ScriptParameter>> GetScriptParameters(Script script);
        ValueTask<IEnumerable<Tag>> GetScriptTags(Script script);
        ValueTask<Response<SecretResponse>> GetSecret(SecretRequest request);
        ValueTask<Response<Settings>> GetSettings();
        ValueTask<Response<Stats>> GetStats();
        /// <summary>
        /// GetSystemEvents wraps its whole list in Response, unlike the other list reads.
        /// </summary>
        ValueTask<Response<IEnumerable<SystemEvent>>> GetSystemEvents();
        ValueTask<Response<Tag>> GetTag(LongRequest id);
        ValueTask<Response<Tag>> GetTag(StringRequest name);
        ValueTask<IEnumerable<Tag>> GetTags();
        ValueTask<Response<Terminal>> GetTerminal(LongRequest id);
        ValueTask<IEnumerable<Terminal>> GetTerminals();
        ValueTask<IEnumerable<TerminalInstance>> GetTerminalInstance(Terminal terminal);
        ValueTask<IEnumerable<TerminalInstance>> GetTerminalInstances();
        ValueTask<Response<Trigger>> GetTrigger(LongRequest id);
        ValueTask<Response<Trigger>> GetTrigger(StringRequest name);
        ValueTask<IEnumerable<Trigger>> GetTriggers();
        ValueTask<Response<Variable>> GetVariable(LongRequest id);
        ValueTask<Response<Variable>> GetVariableByName(StringRequest name);
        ValueTask<IEnumerable<Variable>> GetVariables();
        ValueTask<Response<ServerInformation>> GetServerInformation();
        // Grant
        ValueTask<Response<AppToken>> GrantAppToken(Identity identity);
        ValueTask<Response<AppToken>> GrantAppToken(AppToken appToken);
        // Invoke
        ValueTask<InvokeScriptResponse> InvokeScript(JobContext jobContext);
        ValueTask<InvokeScriptResponse> RetryJob(Job job);
        /// <summary>
        /// The terminal command result comes back as a StringRequest rather than a plain string.
        /// </summary>
        ValueTask<StringRequest> InvokeTerminalCommand(TerminalCommand terminalCommand);
        // License
        ValueTask<Response<License>> SetLicense(License license);
        ValueTask<IEnumerable<License>> GetLicenses();
        // New
        ValueTask<Response<AuthenticationMethod>> NewAuthenticationMethod(AuthenticationMethod authenticationMethod);
        ValueTask<Response<Dashboard>> NewDashboard(Dashboard dashboard);
        ValueTask<Response<DashboardPage>> NewDashboardPage(DashboardPage dashboardPage);
        ValueTask<Response<Endpoint>> NewEndpoint(Endpoint endpoint);
        ValueTask<Response<EndpointDocumentation>> NewEndpointDocumentation(EndpointDocumentation endpointDocumentation);
        ValueTask<Response<ExecutionEnvironment>> NewEnvironment(ExecutionEnvironment environment);
        ValueTask<Response<FileAssociation>> NewFileAssociation(FileAssociation fileAssociation);
        ValueTask<Response<Folder>> NewFolder(Folder folder);
        ValueTask<Response<HotKey>> NewHotKey(HotKey hotKey);
        ValueTask<Response<Identity>> NewIdentity(Identity identity);
        ValueTask<Response<LoginPage>> NewLoginPage(LoginPage loginPage);
        ValueTask<Response<PublishedFolder>> NewPublishedFolder(PublishedFolder publishedFolder);
        ValueTask<Response<RateLimitRule>> NewRateLimit(RateLimitRule rateLimit);
        ValueTask<Response<Role>> NewRole(Role role);
        ValueTask<Response<Schedule>> NewSchedule(Schedule schedule);
        ValueTask<Response<Script>> NewScript(Script script);
        ValueTask<Response<SystemEvent>> NewSystemEvent(SystemEvent systemEvent);
        ValueTask<Response<Tag>> NewTag(Tag tag);
        ValueTask<Response<Terminal>> NewTerminal(Terminal terminal);
        ValueTask<Response<Translation>> NewTranslation(Translation translation);
        ValueTask<Response<Trigger>> NewTrigger(Trigger trigger);
        ValueTask<Response<Variable>> NewVariable(Variable variable);
        // Remove
        ValueTask Remove(AppToken appToken);
        ValueTask RemoveDashboard(Dashboard item);
        ValueTask Remove(Endpoint endpoint);
        ValueTask RemoveEndpointDocumentation(EndpointDocumentation endpoint);
        ValueTask RemoveLicense(License license);
        ValueTask Remove(ExecutionEnvironment execution);
        ValueTask Remove(Identity item);
        ValueTask RemoveSchedule(Schedule item);
        ValueTask RemoveScript(Script item);
        ValueTask RemoveSystemEvent(SystemEvent item);
        ValueTask Remove(Tag item);
        ValueTask Remove(Trigger item);
        /// <summary>
        /// The removeSecret flag is a plain bool beside the variable rather than a BoolRequest.
        /// </summary>
        ValueTask RemoveVariable(Variable item, bool removeSecret);
        // Update
        ValueTask<Response<Computer>> UpdateComputer(Computer item);
        ValueTask<Response<ExecutionEnvironment>> UpdateEnvironment(ExecutionEnvironment item);
        ValueTask<Response<Identity>> UpdateIdentity(Identity item);
        ValueTask<Response<JobFeedback>> UpdateJobFeedback(JobFeedback item);
        ValueTask<Response<Script>> UpdateScript(Script item);
        ValueTask<Response<Settings>> UpdateSettings(Settings item);
        ValueTask<Response<Tag>> UpdateTag(Tag item);
        ValueTask<Response<Trigger>> UpdateTrigger(Trigger item);
        ValueTask<Response<Variable>> UpdateVariable(Variable item);
        /// <summary>
        /// Secret variables have their own update call, separate from UpdateVariable, though both
        /// take and return Variable.
        /// </summary>
        ValueTask<Response<Variable>> UpdateSecretVariable(Variable item);
        ValueTask StartDashboard(Dashboard dashboard);
        ValueTask StopDashboard(Dashboard dashboard);
        ValueTask<Response<TerminalInstance>> StartTerminalInstance(Terminal terminal);
        ValueTask StopJob(Job job);
        ValueTask StopTerminalInstance(TerminalInstance item);
        /// <summary>
        /// SyncConfiguration takes its reset flag wrapped in BoolRequest, while SyncComponent takes
        /// its broadcast flag as a plain bool next to the StringRequest id.
        /// </summary>
        ValueTask SyncConfiguration(BoolRequest reset);
        ValueTask SyncComponent(StringRequest id, bool broadcast);
        /// <summary>
        /// SetCacheItem sends a whole CacheItem, and GetCacheItem reads one back by StringRequest
        /// id, wrapped in Response&lt;CacheItem&gt;.
        /// </summary>
        ValueTask SetCacheItem(CacheItem cacheItem);
        ValueTask<Response<CacheItem>> GetCacheItem(StringRequest id);
        ValueTask SetModules(Modules modules);
        ValueTask SetAgentInformation(AgentInformation agentInformation);
        ValueTask Log(AgentLogMessage message);
        ValueTask ShowPage(StringRequest url);
        ValueTask<Response<Module>> ImportModule(Module module);
        ValueTask<Response<IEnumerable<Variable>>> ImportSecrets();
        ValueTask<Response<string>> GetTranslation(TranslationRequest request);
        ValueTask ClearCachedClaims();
        ValueTask SendWebSocketEvent(WebsocketEvent websocketEvent);
        /// <summary>
        /// SuspendFileWatcher and ResumeFileWatcher take no arguments, so whatever watcher state
        /// they switch is held on the receiving side.
        /// </summary>
        ValueTask SuspendFileWatcher();
        ValueTask ResumeFileWatcher();
    }
}
