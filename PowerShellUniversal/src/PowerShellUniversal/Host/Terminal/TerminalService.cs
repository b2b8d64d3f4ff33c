using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Threading;
using System.Threading.Tasks;
using UniversalAutomation.Host;

namespace PowerShellUniversal.Host.Terminal
{
    /// <summary>
    /// One lasting runspace of the environment; each command runs in its global scope, so state
    /// carries from one command to the next.
    /// </summary>
    public class TerminalService : ITerminalService
    {
        private readonly Runspace _runspace;
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public TerminalService(EnvironmentConfig environment, IClient universalClient)
        {
            _runspace = RunspaceFactory.CreateRunspace(EnvironmentConfigService.CreateSessionState(environment));
            _runspace.Open();
            _runspace.SessionStateProxy.SetVariable("UniversalClient", universalClient);
        }

        /// <summary>
        /// Answers the text a console would show: output and errors alike, formatted by Out-String.
        /// </summary>
        public async Task<string> ExecuteCommandAsync(string command)
        {
            await _semaphore.WaitAsync();
            try
            {
                using (var powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = _runspace;
                    powerShell.AddScript(command);
                    powerShell.Commands.Commands[0].MergeMyResults(PipelineResultTypes.All, PipelineResultTypes.Output);
                    powerShell.AddCommand("Out-String");

                    var output = await Task.Factory.FromAsync(powerShell.BeginInvoke(), powerShell.EndInvoke);
                    return string.Concat(output.Select(m => m.ToString())).TrimEnd();
                }
            }
            catch (Exception e)
            {
                return (e as IContainsErrorRecord)?.ErrorRecord?.ToString() ?? e.Message;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public void Dispose()
        {
            _runspace.Dispose();
        }
    }
}
