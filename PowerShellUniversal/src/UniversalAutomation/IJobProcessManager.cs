/*
 * Launches child processes for an execution environment: security and API proxies on a port, jobs,
 * dashboards, terminals and module discovery. Module discovery is the only launch that returns a
 * plain System.Diagnostics.Process instead of a ChildProcess. Child processes can be listed, have
 * their runspaces queried by process id, be removed, or have their environment recycled.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using UniversalAutomation.Common;
using UniversalDashboard.Interfaces;
using PowerShellUniversal;
using Task = System.Threading.Tasks.Task;

namespace UniversalAutomation
{
    public interface IJobProcessManager
    {
        ChildProcess StartSecurityProxy(int port, ExecutionEnvironment environment);
        ChildProcess StartApiProxy(int port, ExecutionEnvironment environment);
        /// <summary>
        /// Besides the job, takes a credential variable, a debug flag, whether to continue when the
        /// server stops, and an output callback that defaults to null.
        /// </summary>
        ChildProcess Start(Job job, ExecutionEnvironment environment, Variable credential, bool debug, bool continueJobOnServerStop, Action<string> output = null);
        ChildProcess StartDashboard(int port, ExecutionEnvironment environment, Variable credential);
        ChildProcess StartTerminal(ExecutionEnvironment environment, Variable credential, long instanceId);
        System.Diagnostics.Process StartModuleDiscovery(ExecutionEnvironment environment);
        IEnumerable<ChildProcess> GetChildProcesses();
        Task<IEnumerable<ChildRunspace>> GetChildRunspaces(int processId);
        void RecycleEnvironment(ExecutionEnvironment environment);
        void RemoveChildProcess(ChildProcess childProcess);
    }
}
