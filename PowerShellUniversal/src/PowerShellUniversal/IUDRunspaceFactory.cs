/*
 * Disposable runspace pool: hands out RunspaceReference, takes it back through ReturnRunspace, and
 * can be reset.
 */
using System;
using System.Management.Automation;
using System.Collections.Concurrent;

namespace PowerShellUniversal
{
    public interface IUDRunspaceFactory : IDisposable
    {
        void ResetPool();
        RunspaceReference GetRunspace();
        System.Threading.Tasks.Task<RunspaceReference> GetRunspaceAsync();
        void ReturnRunspace(RunspaceReference runspace);
    }
}
