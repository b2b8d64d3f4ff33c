using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace PowerShellUniversal
{
    /// <summary>
    /// A runspace, or the high performance runspace pool, lent by a runspace factory; disposing it
    /// hands it back.
    /// </summary>
    public class RunspaceReference : IDisposable
    {
        private readonly IUDRunspaceFactory _factory;

        public RunspaceReference(IUDRunspaceFactory factory, Runspace runspace, RunspacePool runspacePool)
        {
            _factory = factory;
            Runspace = runspace;
            RunspacePool = runspacePool;
        }

        public Runspace Runspace { get; }

        public RunspacePool RunspacePool { get; }

        /// <summary>
        /// Points the PowerShell at the pool when there is one, else at the runspace.
        /// </summary>
        public void SetRunspace(PowerShell powerShell)
        {
            if (RunspacePool != null)
            {
                powerShell.RunspacePool = RunspacePool;
            }
            else
            {
                powerShell.Runspace = Runspace;
            }
        }

        public void Dispose()
        {
            _factory.ReturnRunspace(this);
        }
    }
}
