/*
 * Runs registered endpoint scripts in PowerShell and turns what they produce into HTTP-style
 * responses. addApi and deleteApi keep the endpoint table keyed by id. setEnvironment builds the
 * runspace factory and stores the environment, and executeRequest reads both, so it must be called
 * first. executeRequest looks up the endpoint and loads request data into PowerShell variables. It
 * then runs the script, with a time limit when one applies, and maps the outcome to 408, 400, a
 * raw string, a script-built ApiResponse or ConvertTo-Json output. Records on the information,
 * error, warning, verbose and debug streams are sent to the client log under a per-endpoint trace
 * id.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Threading;
using PowerShellUniversal;
using StackExchange.Profiling;
using UniversalDashboard.Services;

namespace UniversalAutomation.Host
{
    public class ApiService
    {
        /// <summary>
        /// Replaced on every successful setEnvironment call; executeRequest takes a runspace from
        /// it for each request.
        /// </summary>
        private IUDRunspaceFactory _runspaceFactory;
        private readonly IClient _universalClient;
        private EnvironmentConfig _environment;

        /// <summary>
        /// Keyed by endpoint id and read by executeRequest. Because addApi uses TryAdd, a second
        /// endpoint with an existing id is ignored and the first one stays.
        /// </summary>
        private ConcurrentDictionary<long, InternalEndpoint> _endpoints = new ConcurrentDictionary<long, InternalEndpoint>();

        public ApiService(IClient universalClient)
        {
            _universalClient = universalClient;
        }

        /// <summary>
        /// Returns an empty string on success or the exception message on failure. _environment is
        /// assigned before the session state is built, so after a failure it holds the new config
        /// while _runspaceFactory still holds the previous factory.
        /// </summary>
        public string setEnvironment(EnvironmentConfig environmentConfig)
        {
            try
            {
                var environment = environmentConfig.Environment;

                _environment = environmentConfig;

                var sessionState = EnvironmentConfigService.CreateSessionState(environmentConfig);

                _runspaceFactory = new UDRunspaceFactory(sessionState, _universalClient, environment);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }

        public ApiResponse executeRequest(ApiRequest request)
        {
            // An id that was never added, or was deleted, gets a default ApiResponse and no script
            // runs.
            if (!_endpoints.TryGetValue(request.Id, out var endpoint))
            {
                return new ApiResponse();
            }

            // For request id 42 this gives "endpoint:42", used as the log source and exposed to
            // the script as $PSUTraceId.
            var traceId = $"endpoint:{request.Id}";

            try
            {
                // Parsing happens first, so a syntax error goes straight to the outer catch and
                // comes back as a 400 carrying the parser message.
                var scriptBlock = ScriptBlock.Create(endpoint.Script);

                using (var powerShell = PowerShell.Create())
                using (var reference = _runspaceFactory.GetRunspace())
                {
                    reference.SetRunspace(powerShell);

                    // With no param block, every request parameter becomes a script variable of
                    // the same name.
                    if (!endpoint.HasParamBlock)
                    {
                        foreach (var p in request.Parameters)
                        {
                            SetVariable(powerShell, p.Key, p.Value);
                        }
                    }
                    else
                    {
                        // With a param block, identity, username and apptoken entries that the
                        // block does not declare are taken out of Parameters and set as variables,
                        // so they are not splatted through @PSUParameters. Names match
                        // case-insensitively, and only the first match is moved.
                        if (!endpoint.HasIdentityInParamBlock)
                        {
                            var identity = request.Parameters.FirstOrDefault(m => m.Key.Equals("identity", StringComparison.OrdinalIgnoreCase));

                            if (identity != null)
                            {
                                request.Parameters.Remove(identity);
                                SetVariable(powerShell, "Identity", identity.Value);
                            }
                        }                        

                        if (!endpoint.HasUserInParamBlock)
                        {
                            var username = request.Parameters.FirstOrDefault(m => m.Key.Equals("username", StringComparison.OrdinalIgnoreCase));

                            if (username != null)
                            {
                                request.Parameters.Remove(username);
                                SetVariable(powerShell, "Username", username.Value);
                            }
                        }

                        if (!endpoint.HasAppTokenInParamBlock)
                        {
                            var apiKey = request.Parameters.FirstOrDefault(m => m.Key.Equals("apptoken", StringComparison.OrdinalIgnoreCase));

                            if (apiKey != null)
                            {
                                request.Parameters.Remove(apiKey);
                                SetVariable(powerShell, "apptoken", apiKey.Value);
                            }
                        }
                    }

                    // Variables are set after parameters, so a variable named like a parameter
                    // from the no-param-block path ends with the variable's value.
                    foreach (var variable in request.Variables)
                    {
                        SetVariable(powerShell, variable.Key, variable.Value);
                    }

                    // Headers and cookies are copied into plain dictionaries with case-sensitive
                    // keys, so "Accept" and "accept" stay separate. A duplicate key makes Add
                    // throw, which ends in a 400.
                    var headers = new Dictionary<string, string>();
                    var cookies = new Dictionary<string, string>();

                    foreach (var header in request.Headers)
                    {
                        headers.Add(header.Key, header.Value);
                    }

                    foreach (var cookie in request.Cookies)
                    {
                        cookies.Add(cookie.Key, cookie.Value);
                    }

                    if (!string.IsNullOrEmpty(request.ClaimsPrincipal))
                    {
                        SetVariable(powerShell, "ClaimsPrincipal", request.ClaimsPrincipal);
                    }
                    
                    SetVariable(powerShell, "UniversalClient", _universalClient);
                    SetVariable(powerShell, "Data", request.Data);
                    // Only %20 is decoded; every other percent escape stays in $Url as sent.
                    request.Url = request.Url.Replace("%20", " ");
                    SetVariable(powerShell, "Url", request.Url);
                    SetVariable(powerShell, "Method", request.Method);                    
                    SetVariable(powerShell, "Headers", headers);
                    SetVariable(powerShell, "Cookies", cookies);
                    SetVariable(powerShell, "PSUTraceId", traceId);

                    // The script block is passed as a variable and invoked with the call operator,
                    // so the script runs in a child scope of the runspace.
                    SetVariable(powerShell, "PSUSB", scriptBlock);
                    var command = "& $PSUSB";

                    if (endpoint.HasParamBlock)
                    {
                        // Keys differing only by case collapse into one entry, and the last one
                        // wins. For example, Name=a then name=b splats -Name b.
                        var parameters = new Hashtable(StringComparer.OrdinalIgnoreCase);

                        foreach (var parameter in request.Parameters)
                        {
                            parameters[parameter.Key] = parameter.Value;
                        }

                        SetVariable(powerShell, "PSUParameters", parameters);
                        command += " @PSUParameters";
                    }

                    // AddStatement keeps the call as its own statement after any Set-Variable
                    // statements that SetVariable queued on a pooled runspace, so the variables
                    // exist before the script runs.
                    powerShell.AddStatement().AddScript(command);

                    // Each handler reads the record at the index just added and forwards it to the
                    // log as it is produced, not after the run ends.
                    powerShell.Streams.Information.DataAdded += (t, e) =>
                    {
                        _universalClient.Log(new AgentLogMessage
                        {
                            Level = AgentLogLevel.Information,
                            Source = traceId,
                            Message = powerShell.Streams.Information[e.Index].ToString()
                        });
                    };

                    powerShell.Streams.Error.DataAdded += (t, e) =>
                    {
                        _universalClient.Log(new AgentLogMessage
                        {
                            Level = AgentLogLevel.Error,
                            Source = traceId,
                            Message = powerShell.Streams.Error[e.Index].ToString()
                        });
                    };

                    powerShell.Streams.Warning.DataAdded += (t, e) =>
                    {
                        _universalClient.Log(new AgentLogMessage
                        {
                            Level = AgentLogLevel.Warning,
                            Source = traceId,
                            Message = powerShell.Streams.Warning[e.Index].ToString()
                        });
                    };

                    powerShell.Streams.Verbose.DataAdded += (t, e) =>
                    {
                        _universalClient.Log(new AgentLogMessage
                        {
                            Level = AgentLogLevel.Verbose,
                            Source = traceId,
                            Message = powerShell.Streams.Verbose[e.Index].ToString()
                        });
                    };

                    // Debug records are logged at Verbose level; AgentLogLevel is not given a
                    // separate debug level here.
                    powerShell.Streams.Debug.DataAdded += (t, e) =>
                    {
                        _universalClient.Log(new AgentLogMessage
                        {
                            Level = AgentLogLevel.Verbose,
                            Source = traceId,
                            Message = powerShell.Streams.Debug[e.Index].ToString()
                        });
                    };

                    IEnumerable<PSObject> result = null;
                    bool timedOut = false;

                    // A Timeout of 0, or a high-performance pool, means a blocking Invoke with no
                    // time limit. Otherwise Timeout is in seconds, so 30 gives a 30000 ms wait.
                    if (endpoint.Timeout == 0 || _environment.Environment.HighPerformanceRunspacePool)
                    {
                        using (MiniProfiler.Current.Step("ApiService.Invoke"))
                        {
                            result = powerShell.Invoke();
                        }
                    }
                    else
                    {
                        using (MiniProfiler.Current.Step("ApiService.BeginInvoke"))
                        {
                            var asyncResult = powerShell.BeginInvoke();

                            // WaitOne returns false when the wait ran out before the pipeline
                            // finished.
                            if (!asyncResult.AsyncWaitHandle.WaitOne(endpoint.Timeout * 1000))
                            {
                                timedOut = true;

                                try
                                {
                                    powerShell.Stop();
                                }
                                catch { } // It is possible we'll get a PipelineStoppedException caught here. Swallow it.
                            }

                            try
                            {
                                // EndInvoke is still called after a stop so the async call is
                                // completed; any exception from the stopped pipeline is swallowed
                                // and the timeout flag decides the response. A script error from a
                                // run that was not stopped reaches the caller as a 400.
                                result = powerShell.EndInvoke(asyncResult);
                            }
                            catch when (timedOut)
                            {

                            }
                        }
                    }

                    // A timed-out run returns a bare 408 with no body, whatever output had already
                    // been produced.
                    if (timedOut)
                    {
                        return new ApiResponse
                        {
                            StatusCode = 408
                        };
                    }

                    // When ErrorAction is Stop, any error record turns the response into a 400 whose
                    // body lists each error with its script stack trace.
                    if (request.ErrorAction == (int)ActionPreference.Stop && powerShell.HadErrors)
                    {
                        // Each error contributes two lines: the error text, then its script stack
                        // trace.
                        var body = new StringBuilder();

                        foreach (var err in powerShell.Streams.Error)
                        {
                            body.AppendLine(err.ToString());
                            body.AppendLine(err.ScriptStackTrace);
                        }

                        return new ApiResponse
                        {
                            Body = body.ToString(),
                            StatusCode = 400,
                            ContentType = "application/json"
                        };
                    }                    

                    // A script whose only output is $null gets a 200 with an empty body.
                    if (result.Count() == 1 && result.ElementAt(0) == null)
                    {
                        return new ApiResponse
                        {
                            StatusCode = 200,
                            ContentType = "application/json"
                        };
                    }

                    // A single string is returned as-is with a JSON content type, so the script
                    // decides the exact body text.
                    if (result.Count() == 1)
                    {
                        var rawString = result.ElementAt(0).BaseObject as string;

                        if (rawString != null)
                        {
                            return new ApiResponse
                            {
                                Body = rawString,
                                StatusCode = 200,
                                ContentType = "application/json"
                            };
                        }
                    }

                    // If the first output is an ApiResponse, it is returned unchanged and any
                    // further output is dropped, which lets a script set its own status and
                    // content type.
                    if (result.Any())
                    {
                        if (result.ElementAt(0).BaseObject is ApiResponse customResponse)
                        {
                            return customResponse;
                        }
                    }

                    var statusCode = 200;
                    var jsonResponse = string.Empty;

                    // Serialization runs in the same runspace through a new PowerShell instance,
                    // with Depth 100 and Compress, under a fixed 5000 ms limit.
                    using (var jsonPowerShell = PowerShell.Create())
                    {
                        reference.SetRunspace(jsonPowerShell);

                        jsonPowerShell.AddCommand("ConvertTo-Json").AddParameter("InputObject", result).AddParameter("Depth", 100).AddParameter("Compress");                        

                        var jsonAsyncResult = jsonPowerShell.BeginInvoke();

                        if (!jsonAsyncResult.AsyncWaitHandle.WaitOne(5000))
                        {
                            jsonResponse = "Timed out while attempting to serialize to JSON. Certain object structures (like exceptions) cause ConvertTo-Json to never return and consume large amounts of memory. Consider returning a subset of the object or using the -Depth parameter on ConvertTo-Json.";
                            statusCode = 408;

                            try
                            {
                                jsonPowerShell.Stop();
                            }
                            catch { }
                        }

                        try
                        {
                            // The null-coalescing fallback means an empty pipeline result produces
                            // an empty body instead of a null dereference.
                            var responseObject = jsonPowerShell.EndInvoke(jsonAsyncResult).FirstOrDefault() ?? string.Empty;

                            if (responseObject != null)
                            {
                                // The body is the string form of the first object ConvertTo-Json
                                // wrote.
                                jsonResponse = responseObject.BaseObject.ToString();
                            }
                        }
                        catch { } // It is possible we'll get a PipelineStoppedException caught here. Swallow it.
                    }

                    return new ApiResponse
                    {
                        Body = jsonResponse,
                        StatusCode = statusCode,
                        ContentType = "application/json"
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown during setup, execution or response mapping becomes a 400
                // whose body is the exception message.
                return new ApiResponse
                {
                    Body = ex.Message,
                    StatusCode = 400,
                    ContentType = "application/json"
                };
            }
        }

        /// <summary>
        /// On a runspace pool there is no single runspace to write to yet, so a Set-Variable
        /// statement is queued in local scope to run at invoke time. Otherwise the variable is
        /// written straight into the runspace session state, and a failure there is ignored, which
        /// leaves the variable unset.
        /// </summary>
        private void SetVariable(PowerShell powerShell, string name, object value)
        {
            if (powerShell.RunspacePool != null)
            {
                powerShell.AddStatement().AddCommand("Set-Variable", true).AddParameter("Name", name).AddParameter("Value", value);
            } 
            else
            {
                try
                {
                    powerShell.Runspace.SessionStateProxy.SetVariable(name, value);
                }
                catch
                {
                    
                }
            }
        }

        /// <summary>
        /// A file Path takes priority and overwrites any inline ScriptBlock with the file's text.
        /// An unreadable file throws to the caller before anything is stored. A null script is
        /// stored as an empty string, and an id that is already present leaves the existing entry
        /// in place.
        /// </summary>
        public void addApi(Endpoint request)
        {
            if (request.Path != null)
            {
                request.ScriptBlock = File.ReadAllText(request.Path);
            }

            if (request.ScriptBlock == null)
            {
                request.ScriptBlock = string.Empty;
            }

            _endpoints.TryAdd(request.Id, new InternalEndpoint(request.Id, request));
        }

        public void deleteApi(Endpoint endpoint)
        {
            // Removing an id that is not present does nothing.
            _endpoints.TryRemove(endpoint.Id, out _);
        }
    }
}
