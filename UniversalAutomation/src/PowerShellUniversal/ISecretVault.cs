/*
 * Describes a secret vault by its name and backing module, whether this platform supports it, and
 * hooks to unlock or configure it in a PowerShell session.
 */
using System.Management.Automation;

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
