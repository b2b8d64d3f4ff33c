/*
 * Secret vault adapter with a name, module and Supported flag. Unlock and Configure each act
 * through a supplied PowerShell instance and configuration service.
 */
using System.Management.Automation;
using UniversalAutomation;

namespace PowerShellUniversal
{
    public interface ISecretVault
    {
        string Name { get; }
        string Module { get; }
        bool Supported { get; }
        void Unlock(PowerShell powerShell, IConfigurationService configurationService);
        void Configure(PowerShell powerShell, IConfigurationService configurationService);
    }
}
