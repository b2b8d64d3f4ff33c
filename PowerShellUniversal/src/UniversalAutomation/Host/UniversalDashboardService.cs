/*
 * Hosts one PowerShell dashboard in a child process and answers the host's calls against it.
 * StartupInfo stores the settings. StartDashboard runs the configured startup script in a
 * runspace, serializes the hashtable it returns to JSON, and builds the execution service and
 * scheduler around one shared EndpointService, DashboardHubProxy and StateRequestService. The
 * remaining methods serve the dashboard JSON, track sessions and connections, run endpoints with
 * request data bound as variables, and report diagnostics. StartupInfo must have run before
 * StartDashboard, and most other methods need the services that a successful start creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PowerShellUniversal;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Serilog;
using UniversalDashboard;
using UniversalDashboard.Execution;
using UniversalDashboard.Interfaces;
using UniversalDashboard.Models;
using UniversalDashboard.Services;
using Endpoint = UniversalDashboard.Models.Endpoint;
using Session = PowerShellUniversal.Session;
using StackExchange.Profiling;
using UniversalDashboard.Utilities;

namespace UniversalAutomation.Host
{
    /// <summary>
    /// Keeps all dashboard state in instance fields, which StartDashboard creates and a restart
    /// replaces, so every call after a restart sees the new services.
    /// </summary>
    public class UniversalDashboardService : IDashboardServer, IChildProcess
    {
        /// <summary>
        /// A count of one lets only one StartDashboard run or settings swap proceed at a time;
        /// StartDashboard releases it in a finally block, so a failed start does not block the next
        /// one.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        private StateRequestService _stateRequestService;
        private DashboardHubProxy _dashboardHubProxy;
        private ScheduledEndpointManager _scheduledEndpointManager;
        /// <summary>
        /// Created unsignaled and set each time StartupInfo stores new settings.
        /// </summary>
        private readonly AutoResetEvent startInfoSent;
        /// <summary>
        /// Settings from the latest StartupInfo call. It is null until that call, and
        /// StartDashboard dereferences it throughout, so the settings must arrive first.
        /// ExecuteEndpoint also reads DashboardName from it.
        /// </summary>
        private DashboardStartup startupInfoMessage;
        private PowerShellExecutionService _executionService;
        private EndpointService _endpointService;
        /// <summary>
        /// JSON of the dashboard hashtable. It is set to null when the startup script returns no
        /// dashboard, and GetDashboard then answers with an empty string.
        /// </summary>
        private string _dashboard;
        private readonly IDashboardClient _client;
        /// <summary>
        /// Becomes true as soon as the startup script has been invoked, whatever it returned, and
        /// from then on each StartupInfo call restarts the dashboard.
        /// </summary>
        private bool _isStarted;
        private readonly IClient _universalClient;
        /// <summary>
        /// Holds the collected error text only from a start whose script returned no dashboard;
        /// GetStartupError returns it.
        /// </summary>
        private string _startupError;
        private string _title;

        /// <summary>
        /// Only stores the two clients and creates the event; no services exist until
        /// StartDashboard runs.
        /// </summary>
        public UniversalDashboardService(IDashboardClient client, IClient universalClient)
        {
            _client = client;
            startInfoSent = new AutoResetEvent(false);
            _universalClient = universalClient;
        }

        public async ValueTask StartDashboard()
        {
            await _semaphoreSlim.WaitAsync();

            // On a restart, the previous execution service is disposed and the previous scheduler
            // is stopped, with the caller waiting on it, before any replacement is built.
            if (_isStarted)
            {
                _endpointService = new EndpointService();
                _executionService?.Dispose();
                _executionService = null;
                _scheduledEndpointManager?.StopAsync(default).Wait();
                _scheduledEndpointManager = null;

                GC.Collect();
            }

            _endpointService = new EndpointService();

            // Routes the environment service's log messages to the client log, but only when the
            // startup log is enabled.
            if (!startupInfoMessage.DisableStartupLog)
            {
                EnvironmentConfigService.LogAction = message => _client.LogInfo(message);
            }

            try
            {
                if (!startupInfoMessage.DisableStartupLog)
                {
                    await _client.LogInfo("Creating services.");
                }
                _stateRequestService = new StateRequestService();
                _dashboardHubProxy = new DashboardHubProxy(_client, _endpointService.SessionManager);
                // Builds the session state from the configured environment. The variables added
                // next give startup and endpoint scripts the endpoint service, both clients and a
                // theme name, which falls back to "AntDesign" when no theme is set.
                var sessionState = EnvironmentConfigService.CreateSessionState(startupInfoMessage.Environment);

                sessionState.Variables.Add(new SessionStateVariableEntry(Constants.EndpointService, _endpointService, string.Empty));
                sessionState.Variables.Add(new SessionStateVariableEntry("CacheClient", _client, string.Empty));
                sessionState.Variables.Add(new SessionStateVariableEntry("UniversalClient", _universalClient, string.Empty));
				sessionState.Variables.Add(new SessionStateVariableEntry("UDDefaultTheme", startupInfoMessage.DefaultTheme ?? "AntDesign", string.Empty));

				var environmentSetting = startupInfoMessage.Environment.Environment;

                // Copies the runspace settings from the environment, so the factory pools,
                // recycles and debugs runspaces as configured.
                var environment = new ExecutionEnvironment
                {
                    PersistentRunspace = environmentSetting.PersistentRunspace,
                    RunspaceRecycling = environmentSetting.RunspaceRecycling,
                    MaxRunspaces = environmentSetting.MaxRunspaces,
                    EnableDebugger = environmentSetting.EnableDebugger
                };

                // The host shares the same endpoint service, hub proxy and state request service
                // that are later handed to the execution service.
                var host = new UDHost(new HostState
                {
                    EndpointService = _endpointService,
                    DashboardHub = _dashboardHubProxy,
                    StateRequestService = _stateRequestService,
                    DisableInteractiveHost = startupInfoMessage.DisableInteractiveHost
                });

                // This factory goes to the execution service unless the non-persistent branch
                // below replaces it.
                var runspaceFactory = new UDRunspaceFactory(sessionState, _universalClient, host, environment);

                // Takes one runspace from the factory only to run the startup script.
                using (var rs = runspaceFactory.GetRunspace())
                {
                    // Made the thread's default runspace while the startup script runs; it is
                    // cleared again on both exits from this block.
                    Runspace.DefaultRunspace = rs.Runspace;

                    using (var powerShell = PowerShell.Create())
                    {
                        powerShell.Runspace = rs.Runspace;

                        if (startupInfoMessage.Debug)
                        {
                            // Runs as its own statement ahead of the startup command, so debug
                            // output from the script is shown.
                            powerShell.AddScript("$DebugPreference = 'Continue'");
                        }

                        // With no startup script, the command is run by module-qualified name:
                        // Module "Dash" and Command "Start-Dash" give the script
                        // "Dash\Start-Dash".
                        if (string.IsNullOrEmpty(startupInfoMessage.Environment.StartupScript))
                        {
                            powerShell.AddStatement().AddScript($@"{startupInfoMessage.Environment.Module}\{startupInfoMessage.Environment.Command}");
                        }
                        else
                        {
                            // Dot-sources the script path inside single quotes, doubling any quote
                            // in the path: C:\it's\d.ps1 becomes . 'C:\it''s\d.ps1'.
                            powerShell.AddStatement().AddScript($". '{startupInfoMessage.Environment.StartupScript.Replace("'", "''")}'");
                        }

                        // Only the first Hashtable in the output is used; null means the script
                        // produced none.
                        var dashboard = powerShell.Invoke<Hashtable>().FirstOrDefault();
                        // Set before the result is checked, so a later StartupInfo call restarts
                        // even a dashboard whose start failed.
                        _isStarted = true;

                        var stringBuilder = new StringBuilder();

                        // Each error is logged and also added to a buffer, which is kept as the
                        // startup error text only when no dashboard came back.
                        if (powerShell.HadErrors)
                        {
                            foreach (var error in powerShell.Streams.Error)
                            {
                                // A record with no script stack trace adds an empty line.
                                stringBuilder.AppendLine(error.ToString());
                                await _client.LogError("Startup: " + error);

                                stringBuilder.AppendLine(error.ScriptStackTrace);
                                await _client.LogError("Startup: " + error.ScriptStackTrace);

                                if (error.Exception != null)
                                {
                                    stringBuilder.AppendLine(error.Exception.ToString());
                                    // The log gets only the exception's stack trace, while the
                                    // buffer gets the full exception text.
                                    await _client.LogError("Startup: " + error.Exception.StackTrace);
                                }
                            }
                        }

                        // Without a dashboard the method reports a startup error and returns
                        // before any execution service or scheduler is built; the finally block
                        // still releases the semaphore, and the closing "configuration complete"
                        // message is skipped.
                        if (dashboard == null)
                        {
                            _dashboard = null;
                            await _client.LogError("Failed to get dashboard. Dashboard was null. Make sure to return a dashboard from your script.");
                            await _client.StartupError(string.Empty);
                            _startupError = stringBuilder.ToString();

                            // The startup runspace and the factory are released, as no execution
                            // service takes them over.
                            rs.Runspace.Dispose();
                            Runspace.DefaultRunspace = null;
                            runspaceFactory.Dispose();

                            return;
                        }

                        // With non-persistent runspaces, the factory is rebuilt from a session
                        // state taken from the startup runspace, so endpoint runspaces start from
                        // what the startup script set up; the first factory is disposed.
                        if (startupInfoMessage.Environment.Environment.PersistentRunspace == false)
                        {
                            var newState = UDRunspaceFactory.GenerateInitialSessionState(rs.Runspace.SessionStateProxy, _universalClient, startupInfoMessage.DisableStartupLog);
                            var newRunspaceFactory = new UDRunspaceFactory(newState, _universalClient, host, environment);
                            runspaceFactory.Dispose();
                            runspaceFactory = newRunspaceFactory;
                        }

						// The title is null when the hashtable has no "title" entry.
						_title = dashboard["title"]?.ToString();
						// Serialized once, without indentation and through CustomContractResolver;
						// GetDashboard returns this same string for every session.
						_dashboard = JsonConvert.SerializeObject(dashboard, Formatting.None, new JsonSerializerSettings
                        {
                            ContractResolver = new CustomContractResolver()
                        });
                    }

                    // This disposes the startup runspace and clears the thread default, so later
                    // PowerShell.Create calls on this thread do not bind to a disposed runspace.
                    // The awaits above may have resumed on another thread, so the runspace is
                    // reached through rs and not through the thread default.
                    rs.Runspace.Dispose();
                    Runspace.DefaultRunspace = null;
                }

                // The execution service takes over whichever factory is current, the original one
                // or the rebuilt one.
                _executionService = new PowerShellExecutionService(_dashboardHubProxy, _stateRequestService, runspaceFactory, _endpointService, startupInfoMessage, _universalClient);
                _scheduledEndpointManager = new ScheduledEndpointManager(_executionService, _endpointService, startupInfoMessage.Timeout);
                if (!startupInfoMessage.DisableStartupLog)
                {
                    await _client.LogInfo("Starting scheduler.");
                }
                // Started synchronously with a token that is not kept, so the scheduler stops only
                // through the StopAsync call on a restart. It is handed to the endpoint service
                // only after it has started.
                _scheduledEndpointManager.StartAsync(new CancellationTokenSource().Token).Wait();
                _endpointService.ScheduledEndpointManager = _scheduledEndpointManager;

                // Only a start that gets all the way through here reports completion; every
                // failure path reports StartupError instead.
                await _client.StartupComplete();
            }
            catch (ActionPreferenceStopException ex)
            {
                // A script error made terminating by a Stop action preference is logged with its
                // record and script stack trace. Unlike the no-dashboard case, this does not set
                // the startup error text.
                await _client.LogError("Failed to get dashboard. ");
                await _client.LogError(ex.ErrorRecord.ToString());
                await _client.LogError(ex.ErrorRecord.ScriptStackTrace);

                await _client.StartupError(string.Empty);
            }
            catch (Exception ex)
            {
                // For any other exception, the message and type are logged, and only the type of
                // the inner exception.
                await _client.LogError("Failed to get dashboard. " + ex.Message + " " + ex.GetType());
                await _client.LogError("Inner Exception: " + ex.InnerException?.GetType());

                await _client.StartupError(string.Empty);
            }
            finally
            {
                _semaphoreSlim.Release();
            }

            // Reached after success or after a caught failure, but not after the early return for
            // a missing dashboard.
            if (!startupInfoMessage.DisableStartupLog)
            {
                await _client.LogInfo("Dashboard configuration complete.");
            }
        }

        /// <summary>
        /// Stores new settings and restarts only a dashboard that has already been started, so the
        /// first start must be triggered separately through StartDashboard. It returns an empty
        /// string on success, or the message and stack trace of any exception.
        /// </summary>
        public async ValueTask<StringRequest> StartupInfo(DashboardStartup request)
        {
            try
            {
                // Swapped under the semaphore, so a start in progress reads one set of settings.
                await _semaphoreSlim.WaitAsync();
                startupInfoMessage = request;
                _semaphoreSlim.Release();
                startInfoSent.Set();

                // Read outside the semaphore; StartDashboard takes the semaphore again itself,
                // which is why it was released just above.
                if (_isStarted)
                {
                    await StartDashboard();
                }
            }
            catch (Exception ex)
            {
                return ex.Message + Environment.NewLine + ex.StackTrace;
            }

            return string.Empty;
        }

        /// <summary>
        /// Forwards the id to the execution service, so it needs a completed start.
        /// </summary>
        public async ValueTask Continue(StringRequest id)
        {
            _executionService.Continue(id.Value);
            await Task.CompletedTask;
        }

        /// <summary>
        /// Records the connection on the session's page and also with the hub proxy; the session
        /// and page must already exist, which GetDashboard's StartSession call provides.
        /// </summary>
        public async ValueTask SetSessionId(DashboardSetSessionId request)
        {
            await Task.CompletedTask;
            _endpointService.SessionManager.GetSession(request.SessionId).Pages[request.PageId].ConnectionId = request.ConnectionId;
            _dashboardHubProxy.SetConnectionId(request.ConnectionId, request.SessionId);
        }

        /// <summary>
        /// Completes the pending state request that has this id with the state the client sent
        /// back.
        /// </summary>
        public async ValueTask RequestStateResponse(DashboardRequestStateResponse request)
        {
            await Task.CompletedTask;
            _stateRequestService.Set(request.RequestId, request.State);
        }

        public async ValueTask UnregisterEvent(DashboardUnregisterEvent request)
        {
            await Task.CompletedTask;
            // Removes an event endpoint within the given session and page.
            _endpointService.Unregister(request.EventId, request.SessionId, request.PageId);
        }

        /// <summary>
        /// Each call starts a session for the given page, carrying its claims, app token and API
        /// URL, and then returns the dashboard JSON, or an empty string when there is none.
        /// </summary>
        public async ValueTask<StringRequest> GetDashboard(DashboardInfo request)
        {
            await Task.CompletedTask;
            _endpointService.SessionManager.StartSession(request.SessionId, request.PageId, request.ClaimsPrincipal, request.AppToken, request.ApiUrl);
            return string.IsNullOrEmpty(_dashboard) ? string.Empty : _dashboard;
        }

        public async ValueTask<StringRequest> GetTitle()
        {
            await Task.CompletedTask;
            // Null when the dashboard had no title or no start has completed.
            return _title;
        }

        public async ValueTask<StringRequest> GetStartupError()
        {
            await Task.CompletedTask;
            return string.IsNullOrEmpty(_startupError) ? string.Empty : _startupError;
        }

        /// <summary>
        /// Builds an execution context from the request, registers a temporary endpoint when inline
        /// content is sent, finds the endpoint within the session and page, checks roles, returns a
        /// static value if one is set, and otherwise runs the endpoint and serializes its output.
        /// </summary>
        public async ValueTask<DashboardExecuteEndpointResponse> ExecuteEndpoint(DashboardExecuteEndpointRequest request)
        {
            var endpointId = request.EndpointId;

            var executionContext = new PowerShellUniversal.ExecutionContext();

            using (MiniProfiler.Current.Step("DashboardService.SetupExecutionContext"))
            {
                if (!string.IsNullOrEmpty(request.UserName))
                {
                    executionContext.Variables.Add("user", request.UserName);
                }

                if (!string.IsNullOrEmpty(request.Location))
                {
                    // Location arrives as Base64 of UTF-8 JSON, which is decoded and then
                    // deserialized into a Location.
                    var location = JsonConvert.DeserializeObject<Location>(Encoding.UTF8.GetString(Convert.FromBase64String(request.Location)));
                    executionContext.Variables.Add("Location", location);
                }

                executionContext.Variables.Add("DashboardName", startupInfoMessage.DashboardName);

                if (request.ClaimsPrincipal != null)
                {
                    executionContext.ClaimsPrincipal = request.ClaimsPrincipal;
                }

                // The first upload with a given name wins. An upload named "body", in any casing,
                // is also exposed under the key EventData.
                foreach (var upload in request.Uploads)
                {
                    if (!executionContext.Files.ContainsKey(upload.Name))
                    {
                        var f = new Upload
                        {
                            Name = upload.Value.Name,
                            ContentType = upload.Value.ContentType,
                            FileName = upload.Value.FileName,
                        };

                        executionContext.Files.Add(upload.Name, f);

                        if (upload.Name.Equals("body", StringComparison.OrdinalIgnoreCase))
                        {
                            executionContext.Files.Add("EventData", f);
                        }
                    }
                }

                // Keys already added, such as user, Location and DashboardName, are skipped, so
                // request variables cannot override them; for duplicate keys, the first one wins.
                foreach (var variable in request.Variables)
                {
                    if (!executionContext.Variables.ContainsKey(variable.Key))
                    {
                        executionContext.Variables.Add(variable.Key, variable.Value);
                    }
                }

                foreach (var header in request.Headers)
                {
                    if (!executionContext.Headers.ContainsKey(header.Key))
                    {
                        executionContext.Headers.Add(header.Key, header.Value);
                    }
                }

                foreach (var query in request.Query)
                {
                    if (!executionContext.Query.ContainsKey(query.Key))
                    {
                        executionContext.Query.Add(query.Key, query.Value);
                    }
                }

                foreach (var cookie in request.Cookies)
                {
                    if (!executionContext.Cookies.ContainsKey(cookie.Key))
                    {
                        executionContext.Cookies.Add(cookie.Key, cookie.Value);
                    }
                }

                // The lookup is a case-sensitive match on "body". Its value becomes EventData in
                // one of three forms: a bool, parsed JSON, or the raw string if parsing throws.
                var body = request.Variables.FirstOrDefault(m => m.Key.Equals("body"));

                if (body != null)
                {
                    try
                    {
                        // TryParse accepts "true" or "false" in any casing, so a body of "True"
                        // becomes the boolean true instead of being parsed as JSON.
                        if (bool.TryParse(body.Value, out var boolValue))
                        {
                            executionContext.Variables.Add("EventData", boolValue);
                        }
                        else
                        {
                            using (MiniProfiler.Current.Step("DashboardService.DeserializeBody"))
                            {
                                using (var ps = PowerShell.Create())
                                {
                                    // Parses the body with ConvertFrom-Json in a new PowerShell
                                    // instance; if the call throws, the catch below stores the raw
                                    // string instead.
                                    ps.AddCommand("ConvertFrom-Json").AddParameter("InputObject", body.Value);
                                    var values = ps.Invoke();

                                    foreach (var jsonObject in values)
                                    {
                                        foreach (var property in jsonObject.Properties)
                                        {
                                            // A nested object tagged with $type
                                            // "PowerShellUniversal.Upload, PowerShellUniversal" is
                                            // replaced by an Upload built from its ContentType,
                                            // FileName and Name properties.
                                            if (property.Value is PSObject obj)
                                            {
                                                if (obj.Properties.Any(m => m.Name == "$type"))
                                                {
                                                    if (obj.Properties["$type"].Value.ToString() == "PowerShellUniversal.Upload, PowerShellUniversal")
                                                    {
                                                        property.Value = new Upload
                                                        {
                                                            ContentType = obj.Properties["ContentType"].Value.ToString(),
                                                            FileName = obj.Properties["FileName"].Value.ToString(),
                                                            Name = obj.Properties["Name"].Value.ToString()

                                                        };
                                                    }
                                                }
                                            }
                                        }

                                        // The top-level $type tag is removed, so the script does
                                        // not see it.
                                        if (jsonObject.Properties.Any(m => m.Name == "$type"))
                                        {
                                            jsonObject.Properties.Remove("$type");
                                        }
                                    }

                                    // EventData is the whole output collection, not a single
                                    // object.
                                    executionContext.Variables.Add("EventData", values);
                                }
                            }
                        }
                    }
                    catch
                    {
                        executionContext.Variables.Add("EventData", body.Value);
                    }
                }
            }

            if (!string.IsNullOrEmpty(request.Content))
            {
                // Inline content becomes a global endpoint under a new GUID name, which replaces
                // endpointId; the finally block below unregisters it under that name.
                var contentEndpoint = new Endpoint { Name = Guid.NewGuid().ToString() };
                endpointId = contentEndpoint.Name;
                contentEndpoint.ScriptBlock = ScriptBlock.Create(request.Content);
                _endpointService.Register(contentEndpoint);
            }

            AbstractEndpoint endpoint = null;

            if (!string.IsNullOrEmpty(endpointId))
            {
                using (MiniProfiler.Current.Step("DashboardService.LocateEndpoint"))
                {
                    // An id that matches no endpoint for this session and page returns
                    // UnknownEndpoint before anything runs.
                    endpoint = _endpointService.Get(endpointId, request.SessionId, request.PageId);

                    if (endpoint == null)
                    {
                        return new DashboardExecuteEndpointResponse
                        {
                            Type = ExecutionResultType.UnknownEndpoint
                        };
                    }

                    executionContext.SessionId = request.SessionId;
                    executionContext.PageId = request.PageId;
                    // EventId comes from the request's id, not from the GUID that inline content
                    // uses.
                    executionContext.Variables.Add("EventId", request.EndpointId);
                    executionContext.Variables.Add("PageId", request.PageId);
                }
            }

            executionContext.Roles = request.Roles.ToArray();

            using (MiniProfiler.Current.Step("DashboardService.ValidateRoles"))
            {
                // The check applies only when the endpoint lists at least one non-empty role. The
                // caller then needs a role in common, ignoring case: ["Admin"] against
                // ["admin","user"] passes, while ["Admin"] against ["user"] returns
                // UnauthorizedEndpoint.
                if (endpoint.Role != null)
                {
                    if (endpoint.Role.Any(m => !string.IsNullOrEmpty(m)))
                    {
                        if (!(executionContext.Roles?.Select(m => m.ToLower()).Intersect(endpoint.Role.Select(m => m.ToLower())).Any()).GetValueOrDefault(true))
                        {
                            return new DashboardExecuteEndpointResponse
                            {
                                Type = ExecutionResultType.UnauthorizedEndpoint
                            };
                        }
                    }
                }
            }

            // This lookup ignores session and page, so it only finds global endpoints. A static
            // value short-circuits execution once the role check above has passed.
            var ep = _endpointService.Get(endpointId, null, null);

            if (ep?.StaticValue != null)
            {
                return new DashboardExecuteEndpointResponse { Data = ep.StaticValue };
            }

            try
            {
                var nonTerminatingErrors = new List<string>();

                // Only the execution call is timed. The moving average is updated only when the
                // call returns without throwing, and GetDiagnostics reports it.
                var stopwatch = new Stopwatch();
                stopwatch.Start();

                var result = await _executionService.ExecuteEndpoint(executionContext, endpoint, nonTerminatingErrors);

                endpoint.AverageExecutionTime = endpoint.MovingAverage.NextValue(stopwatch.ElapsedMilliseconds);

                using (MiniProfiler.Current.Step("DashboardService.PrepareResponse"))
                {
                    string data;
                    // If the first output is a string, it is returned as is and all other output
                    // is dropped.
                    var firstObject = result.FirstOrDefault()?.BaseObject as string;

                    if (firstObject == null)
                    {
                        // Nulls are removed and base objects are serialized: a single value that
                        // prints as a bool becomes JSON true or false, and anything else becomes a
                        // JSON array, with no output at all giving "[]". Null properties are
                        // omitted and reference loops are skipped.
                        var objects = result.Where(m => m != null).Select(m => m.BaseObject).ToList();

                        if (objects.Count == 1 && bool.TryParse(objects[0].ToString(), out var boolResult))
                        {
                            data = JsonConvert.SerializeObject(boolResult, new JsonSerializerSettings
                            {
                                ContractResolver = new CustomContractResolver(),
                                NullValueHandling = NullValueHandling.Ignore,
                                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                            });
                        }
                        else
                        {

                            data = JsonConvert.SerializeObject(objects, new JsonSerializerSettings
                            {
                                ContractResolver = new CustomContractResolver(),
                                NullValueHandling = NullValueHandling.Ignore,
                                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                            });
                        }
                    }
                    else
                    {
                        data = firstObject;
                    }

                    var response = new DashboardExecuteEndpointResponse
                    {
                        Data = data,
                        Type = ExecutionResultType.Success
                    };

                    // Each non-terminating error is logged and also returned to the caller with
                    // the data.
                    foreach (var error in nonTerminatingErrors)
                    {
                        await _client.LogError(error);
                        response.NonTerminatingErrors.Add(error);
                    }

                    return response;
                }
            }
            catch (Exception ex)
            {
                // An exception thrown during execution becomes an Error response carrying the
                // message; the finally block still runs.
                return new DashboardExecuteEndpointResponse
                {
                    ExtendedErrorMessage = ex.Message,
                    Type = ExecutionResultType.Error
                };
            }
            finally
            {
                // Removes the temporary script endpoint on every path out of the try block. It is
                // registered only after the request values are read, and it has no role or static
                // value, so no return before the try block leaves it registered.
                if (!string.IsNullOrEmpty(request.Content))
                {
                    using (MiniProfiler.Current.Step("DashboardService.UnregisterEndpoint"))
                    {
                        _endpointService.Unregister(endpointId, null, null);
                    }
                }
            }
        }

        public async ValueTask<StringRequest> FindAsset(StringRequest message)
        {
            await Task.CompletedTask;

            var file = message.Value;
            // Returns the located path, or an empty string when nothing is found.
            var path = AssetService.Instance.FindAsset(file);

            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            return path;
        }

        public async ValueTask<BoolRequest> SessionExists(StringRequest id)
        {
            await Task.CompletedTask;
            // Reports whether the session manager holds a session with this id.
            return _endpointService.SessionManager.SessionExists(id.Value);
        }

        /// <summary>
        /// Lists the global endpoints, then each session with its user name, last-touched time,
        /// session endpoints and page ids, plus the process working set. Average execution times
        /// are truncated to whole milliseconds by the int cast.
        /// </summary>
        public async ValueTask<DashboardDiagnostics> GetDiagnostics()
        {
            await Task.CompletedTask;

            var response = new DashboardDiagnostics();

            foreach (var endpoint in _endpointService.Endpoints.Values)
            {
                var e = new DashboardEndpoint();
                e.Id = endpoint.Name;
                e.AverageExecutionTime = (int)endpoint.AverageExecutionTime;

                response.Endpoints.Add(e);
            }

            foreach (var session in _endpointService.SessionManager.Sessions.Values)
            {
                var s = new Session();
                s.Id = session.Id;

                // A user name is set only when the identity's name is non-empty.
                if (!string.IsNullOrEmpty(session.ClaimsPrincipal?.Identity?.Name))
                {
                    s.UserName = session.ClaimsPrincipal?.Identity?.Name;
                }

                s.LastTouched = session.LastTouched;

                foreach (var endpoint in session.GetEndpoints())
                {
                    var e = new DashboardEndpoint();
                    e.Id = endpoint.Name;
                    e.AverageExecutionTime = (int)endpoint.AverageExecutionTime;

                    s.Endpoints.Add(e);
                }

                response.Sessions.Add(s);

                foreach (var page in session.Pages.Keys)
                {
                    s.Pages.Add(page);
                }
            }

            // WorkingSet64 is this process's working set in bytes.
            response.Memory = Process.GetCurrentProcess().WorkingSet64;

            return response;
        }

        public async ValueTask<List<ChildRunspace>> GetRunspaces()
        {
            await Task.CompletedTask;
            // Delegates to RunspaceTools.GetRunspaces and returns its result.
            return RunspaceTools.GetRunspaces();
        }

        public async ValueTask ResetRunspacePool()
        {
            await Task.CompletedTask;
            // Forwards to the execution service, so it needs a completed start.
            _executionService.ResetRunspacePool();
        }

	    public async ValueTask RegisterEndpoint(RegisterEndpoint request)
	    {
		    // Registration is handled by the execution service, so it needs a completed start.
		    await _executionService.RegisterEndpoint(request);
	    }
    }
}
