/*
 * Runs PowerShell authentication and role scripts for the security agent. The constructor builds
 * one InitialSessionState from the environment. Each AuthenticateAsync or AuthorizeAsync call
 * opens a new runspace from it, queues variable-setting statements through SetVariable ahead of
 * the user script, and invokes them together. Records from the information, error, warning,
 * verbose and debug streams go to the Universal client log as they arrive, and script failures are
 * folded into InternalErrorMessage instead of being thrown.
 */
using PowerShellUniversal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Newtonsoft.Json;
using UniversalAutomation.Host;

namespace Security
{
    public class SecurityProcessor
    {
        private readonly EnvironmentConfig _environment;
        private readonly IClient _universalClient;
        /// <summary>
        /// Built once per processor and shared by every runspace it creates.
        /// </summary>
        private readonly InitialSessionState _initialSessionState;

        public SecurityProcessor(EnvironmentConfig environment, IClient client)
        {
            _environment = environment;
            _universalClient = client;
            _initialSessionState = EnvironmentConfigService.CreateSessionState(_environment);
        }

        /// <summary>
        /// Leaves all three fields at their defaults.
        /// </summary>
        public SecurityProcessor()
        {

        }

        /// <summary>
        /// Returns a response built from the first AuthenticationResult the script outputs; any
        /// exception outside the runspace block, such as a null Password, becomes a response
        /// carrying only that exception's message.
        /// </summary>
        public async ValueTask<AuthenticateResponse> AuthenticateAsync(AuthenticateRequest request)
        {
            try
            {
                await Task.CompletedTask;

                // The password is copied character by character into a SecureString for the
                // PSCredential passed to the script.
                var securePassword = new SecureString();
                foreach (char c in request.Password)
                {
                    securePassword.AppendChar(c);
                }

                PSCredential cred = new PSCredential(request.UserName, securePassword);
                AuthenticationResult result = new AuthenticationResult();

                using (Runspace runspace = RunspaceFactory.CreateRunspace(_initialSessionState))
                {
                    // Failures from here on, including opening the runspace and invoking the
                    // script, become a result with Success false and the full exception text.
                    try
                    {
                        runspace.Open();
                        using (PowerShell powerShell = PowerShell.Create())
                        {
                            powerShell.Runspace = runspace;

                            // Each Set-Variable is only queued here as its own statement; nothing
                            // runs until Invoke, which executes them before the script.
                            foreach(var variable in request.Variables)
                            {
                                SetVariable(powerShell, variable.Name, variable.Value);
                            }

                            var headers = new Dictionary<string, string>();
                            foreach(var header in request.Headers)
                            {
                                // Dictionary.Add throws on a repeated key, so a duplicate header
                                // or cookie name ends in the catch below with Success false.
                                headers.Add(header.Key, header.Value);
                            }

                            var cookies = new Dictionary<string, string>();
                            foreach (var cookie in request.Cookies)
                            {
                                cookies.Add(cookie.Key, cookie.Value);
                            }

                            SetVariable(powerShell, "Headers", headers);
                            SetVariable(powerShell, "Cookies", cookies);
                            // Gives the script the client itself as $UniversalClient.
                            SetVariable(powerShell, "UniversalClient", _universalClient);

                            // Every log entry is tagged with the authentication.ps1 resource, User
                            // scope and Security feature.
                            Action<AgentLogLevel, string> log = (level, message) =>
                            {
                                _universalClient.Log(new AgentLogMessage
                                {
                                    Level = level,
                                    Message = message,
                                    Resource = "authentication.ps1",
                                    Scope = "User",
                                    Feature = "Security"
                                });
                            };

                            powerShell.Streams.Information.DataAdded += (t, e) =>
                            {
                                log.Invoke(AgentLogLevel.Information, powerShell.Streams.Information[e.Index].ToString());
                            };

                            powerShell.Streams.Error.DataAdded += (t, e) =>
                            {
                                log.Invoke(AgentLogLevel.Error, powerShell.Streams.Error[e.Index].ToString());
                            };

                            powerShell.Streams.Warning.DataAdded += (t, e) =>
                            {
                                log.Invoke(AgentLogLevel.Warning, powerShell.Streams.Warning[e.Index].ToString());
                            };

                            // Verbose and debug records are both sent at Debug level.
                            powerShell.Streams.Verbose.DataAdded += (t, e) =>
                            {
                                log.Invoke(AgentLogLevel.Debug, powerShell.Streams.Verbose[e.Index].ToString());
                            };

                            powerShell.Streams.Debug.DataAdded += (t, e) =>
                            {
                                log.Invoke(AgentLogLevel.Debug, powerShell.Streams.Debug[e.Index].ToString());
                            };

                            // Set-Variable writes no output, so the results come from the script;
                            // FirstOrDefault keeps its first AuthenticationResult, or null when it
                            // outputs none.
                            powerShell.AddStatement().AddScript(request.Script).AddParameter("Credential", cred);
                            result = powerShell.Invoke<AuthenticationResult>().FirstOrDefault();

                            // On errors the error records are appended even when a result was
                            // returned; with no result, a placeholder message starts the text.
                            // Example: one error record "Access denied" gives the placeholder, a
                            // newline, "Access denied", a newline and its script stack trace.
                            if (powerShell.HadErrors)
                            {
                                if (result == null)
                                {
                                    result = new AuthenticationResult
                                    {
                                        InternalErrorMessage = "Did not receive authentication result."
                                    };
                                }


                                foreach (ErrorRecord item in powerShell.Streams.Error)
                                {
                                    result.InternalErrorMessage += Environment.NewLine + item.ToString() + Environment.NewLine + item.ScriptStackTrace;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        result = new AuthenticationResult
                        {
                            Success = false,
                            InternalErrorMessage = e.ToString()
                        };
                    }
                }

                // A script that ran without errors but output nothing reaches here with null.
                if (result == null)
                {
                    return new AuthenticateResponse
                    {
                        Success = false,
                        InternalErrorMessage = "Authentication did not return a value. Make sure to return a value from New-AuthenticationResult"
                    };
                }

                // Only non-empty strings are copied, so the other response fields keep their
                // defaults.
                var response = new AuthenticateResponse
                {
                    Success = result.Success
                };

                

                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    response.ErrorMessage = result.ErrorMessage;
                }

                if (!string.IsNullOrEmpty(result.InternalErrorMessage))
                {
                    response.InternalErrorMessage = result.InternalErrorMessage;
                }

                if (!string.IsNullOrEmpty(result.UserName))
                {
                    response.UserName = result.UserName;
                }

                // Claims travel as a JSON string produced by Json.NET.
                if (result.Claims != null)
                {
                    response.Claims = JsonConvert.SerializeObject(result.Claims);
                }

                return response;
            }
            catch (Exception e)
            {
                return new AuthenticateResponse
                {
                    InternalErrorMessage = e.Message
                };
            }
        }

        /// <summary>
        /// AddStatement keeps each call a separate pipeline in the same PowerShell instance; the
        /// true argument is useLocalScope for Set-Variable.
        /// </summary>
        private void SetVariable(PowerShell powershell, string name, object value)
        {
            powershell.AddStatement().AddCommand("Set-Variable", true).AddParameter("Name", name).AddParameter("Value", value);
        }

        /// <summary>
        /// Runs every role script against the same user and returns the names of those whose first
        /// output is $true. One runspace is opened per request and reused by each script, while
        /// every script gets its own PowerShell instance, handlers and queued variables. Example:
        /// scripts Admin returning $true and Reader returning nothing give ValidRoles [Admin].
        /// </summary>
        public async ValueTask<AuthorizationResponse> AuthorizeAsync(AuthorizationRequest request)
        {
            await Task.CompletedTask;
            var response = new AuthorizationResponse();

            using (MiniProfiler.Current.Step("CreateRunspace"))
            using (Runspace runspace = RunspaceFactory.CreateRunspace(_initialSessionState))
            {
                // The principal arrives as JSON and is deserialized with Json.NET; a failure here
                // or in Open is not caught and reaches the caller.
                var user = JsonConvert.DeserializeObject<ClaimsPrincipal>(request.ClaimsPrincipal);
                runspace.Open();

                foreach (var script in request.Scripts)
                {
                    var valid = false;

                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.Runspace = runspace;

                        // Entries are tagged with the roles.ps1 resource.
                        Action<AgentLogLevel, string> log = (level, message) =>
                        {
                            _universalClient.Log(new AgentLogMessage
                            {
                                Level = level,
                                Message = message,
                                Resource = "roles.ps1",
                                Scope = "User",
                                Feature = "Security"
                            });
                        };

                        powerShell.Streams.Information.DataAdded += (t, e) =>
                        {
                            log.Invoke(AgentLogLevel.Information, powerShell.Streams.Information[e.Index].ToString());
                        };

                        powerShell.Streams.Error.DataAdded += (t, e) =>
                        {
                            log.Invoke(AgentLogLevel.Error, powerShell.Streams.Error[e.Index].ToString());

                        };

                        powerShell.Streams.Warning.DataAdded += (t, e) =>
                        {
                            log.Invoke(AgentLogLevel.Warning, powerShell.Streams.Warning[e.Index].ToString());
                        };

                        powerShell.Streams.Verbose.DataAdded += (t, e) =>
                        {
                            log.Invoke(AgentLogLevel.Debug, powerShell.Streams.Verbose[e.Index].ToString());
                        };

                        powerShell.Streams.Debug.DataAdded += (t, e) =>
                        {
                            log.Invoke(AgentLogLevel.Debug, powerShell.Streams.Debug[e.Index].ToString());
                        };

                        // User info is optional; when given, the script sees both the raw
                        // $UserInfoJson string and the parsed $UserInfo object.
                        if (!string.IsNullOrEmpty(request.UserInfo))
                        {
                            SetVariable(powerShell, "UserInfoJson", request.UserInfo);
                            powerShell.AddStatement().AddScript("$UserInfo = $UserInfoJson | ConvertFrom-Json");
                        }

                        SetVariable(powerShell, "UniversalClient", _universalClient);

                        powerShell.AddStatement().AddScript(script.Script).AddParameter("User", user);

                        using (MiniProfiler.Current.Step("Invoke Policy"))
                        {
                            try
                            {
                                // No output leaves valid false; an exception is recorded below and
                                // also leaves it false.
                                valid = powerShell.Invoke<bool>().FirstOrDefault();
                            }
                            catch (Exception e)
                            {
                                // This assignment replaces any text gathered from earlier scripts,
                                // while the error records below are appended.
                                response.InternalErrorMessage = e.Message;
                            }
                        }

                        if (powerShell.HadErrors)
                        {
                            foreach (ErrorRecord item in powerShell.Streams.Error)
                            {
                                response.InternalErrorMessage += Environment.NewLine + item.ToString() + Environment.NewLine + item.ScriptStackTrace;
                            }
                        }

                        // A script that wrote errors but still output $true grants its role.
                        if (valid)
                        {
                            response.ValidRoles.Add(script.Name);
                        }
                    }
                }
            }

            return response;
        }
    }
}
