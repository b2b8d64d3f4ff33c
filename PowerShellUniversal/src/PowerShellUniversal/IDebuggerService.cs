/*
 * BreakpointHitAsync yields a DebugAction for a process and runspace. SetDebugActionAsync takes an
 * action and yields a DebugResult, the type SetDebugResult accepts.
 */
using System.Management.Automation;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using UniversalAutomation;
using System.Management.Automation.Runspaces;

namespace PowerShellUniversal
{
    public interface IDebuggerService
    {
        Task<DebugAction> BreakpointHitAsync(int processId, int runspaceId);
        Task<DebugResult> SetDebugActionAsync(DebugAction action);
        void SetDebugResult(DebugResult result);
    }
}
