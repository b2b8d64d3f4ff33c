/*
 * Declares how separate processes are launched for jobs, dashboards, terminals, module discovery,
 * and security and API proxies. Each launch runs in a given ExecutionEnvironment and returns the
 * started Process. Proxies and dashboards take a port.
 */
using PowerShellUniversal;
using System.Diagnostics;

namespace UniversalAutomation
{
    public interface IJobProcessManager
    {
        Process StartSecurityProxy(int port, ExecutionEnvironment environment);
        Process StartApiProxy(int port, ExecutionEnvironment environment);
        Process Start(Job job, ExecutionEnvironment environment, Variable credential, bool debug, bool continueJobOnServerStop);
        Process StartDashboard(int port, ExecutionEnvironment environment, Variable credential);

        Process StartTerminal(ExecutionEnvironment environment, Variable credential, long instanceId);
        Process StartModuleDiscovery(ExecutionEnvironment environment);
    }
}
