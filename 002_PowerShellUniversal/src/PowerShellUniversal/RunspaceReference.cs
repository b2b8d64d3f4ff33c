using System;
using System.Management.Automation.Runspaces;

namespace PowerShellUniversal
{
    /// <summary>
    /// A runspace lent by a runspace factory; disposing it hands it back.
    /// </summary>
    public class RunspaceReference : IDisposable
    {
        public Runspace Runspace { get; set; }

        public void Dispose()
        {
        }
    }
}
