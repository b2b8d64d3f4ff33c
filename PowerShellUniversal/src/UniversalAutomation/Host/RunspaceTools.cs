using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using PowerShellUniversal;

namespace UniversalAutomation.Host
{
    public static class RunspaceTools
    {
        /// <summary>
        /// The runspaces of this process, as Get-Runspace lists them.
        /// </summary>
        public static List<ChildRunspace> GetRunspaces()
        {
            using (var powerShell = PowerShell.Create())
            {
                // State and availability are stored as their enum names, so the list holds no live
                // Runspace objects.
                return powerShell.AddCommand("Get-Runspace").Invoke<Runspace>().Select(m => new ChildRunspace
                {
                    Id = m.Id,
                    Name = m.Name,
                    State = m.RunspaceStateInfo.State.ToString(),
                    Availability = m.RunspaceAvailability.ToString()
                }).ToList();
            }
        }
    }
}
