using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Threading.Tasks;
using PowerShellUniversal;
using UniversalDashboard.Models;
using UniversalDashboard.Services;

namespace UniversalDashboard.Execution
{
    /// <summary>
    /// Runs dashboard endpoints on runspaces from the factory, with the event's values as
    /// variables and within the startup Timeout, in seconds, when one is set.
    /// </summary>
    public class PowerShellExecutionService : IDisposable
    {
        private readonly StateRequestService _stateRequestService;
        private readonly IUDRunspaceFactory _runspaceFactory;
        private readonly EndpointService _endpointService;
        private readonly DashboardStartup _startupInfo;

        public PowerShellExecutionService(DashboardHubProxy hub, StateRequestService stateRequestService, IUDRunspaceFactory runspaceFactory, EndpointService endpointService, DashboardStartup startupInfo, IClient universalClient)
        {
            _stateRequestService = stateRequestService;
            _runspaceFactory = runspaceFactory;
            _endpointService = endpointService;
            _startupInfo = startupInfo;
        }

        /// <summary>
        /// Answers the endpoint's output; its non-terminating errors are added to the list, and a
        /// terminating error or the timeout throws.
        /// </summary>
        public async Task<IEnumerable<PSObject>> ExecuteEndpoint(PowerShellUniversal.ExecutionContext context, AbstractEndpoint endpoint, List<string> nonTerminatingErrors)
        {
            using (var reference = await _runspaceFactory.GetRunspaceAsync())
            using (var powerShell = PowerShell.Create())
            {
                reference.SetRunspace(powerShell);

                var variables = new Dictionary<string, object>(context.Variables)
                {
                    ["Files"] = context.Files,
                    ["Headers"] = context.Headers,
                    ["Query"] = context.Query,
                    ["Cookies"] = context.Cookies,
                    ["SessionId"] = context.SessionId,
                    ["PageId"] = context.PageId,
                    ["Roles"] = context.Roles,
                    ["ClaimsPrincipal"] = context.ClaimsPrincipal
                };

                // A pool's runspace is known only once the pipeline runs, so there the variables
                // are set by statements ahead of the script.
                foreach (var variable in variables)
                {
                    if (reference.Runspace != null)
                    {
                        reference.Runspace.SessionStateProxy.SetVariable(variable.Key, variable.Value);
                    }
                    else
                    {
                        powerShell.AddStatement().AddCommand("Set-Variable", true).AddParameter("Name", variable.Key).AddParameter("Value", variable.Value);
                    }
                }

                powerShell.AddStatement().AddScript(endpoint.ScriptBlock.ToString());

                var invocation = Task.Factory.FromAsync(powerShell.BeginInvoke(), powerShell.EndInvoke);
                if (_startupInfo.Timeout > 0 && await Task.WhenAny(invocation, Task.Delay(TimeSpan.FromSeconds(_startupInfo.Timeout))) != invocation)
                {
                    powerShell.Stop();
                    throw new TimeoutException($"The endpoint {endpoint.Name} did not finish within {_startupInfo.Timeout} seconds.");
                }

                var output = await invocation;
                nonTerminatingErrors.AddRange(powerShell.Streams.Error.Select(m => m.ToString()));
                // A custom object keeps its properties in its PSObject, so it is handed on as
                // their dictionary, which stays whole when its caller takes the base object.
                return output.Select(m => m?.BaseObject is PSCustomObject ? new PSObject(m.Properties.ToDictionary(p => p.Name, p => p.Value)) : m).ToList();
            }
        }

        /// <summary>
        /// Registers an endpoint that the server sends, on the session's page when it names one.
        /// </summary>
        public Task RegisterEndpoint(RegisterEndpoint request)
        {
            _endpointService.Register(new UniversalDashboard.Models.Endpoint
            {
                Name = request.Id,
                ScriptBlock = ScriptBlock.Create(request.ScriptBlock),
                SessionId = request.SessionId,
                PageId = request.PageId
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resumes the run that waits under the id for its state request, with no state.
        /// </summary>
        public void Continue(string id)
        {
            _stateRequestService.Set(id, null);
        }

        public void ResetRunspacePool()
        {
            _runspaceFactory.ResetPool();
        }

        public void Dispose()
        {
            _runspaceFactory.Dispose();
        }
    }
}
