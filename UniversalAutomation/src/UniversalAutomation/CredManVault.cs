using System.Management.Automation;
using System.Runtime.InteropServices;
using PowerShellUniversal;

namespace UniversalAutomation
{
    /// <summary>
    /// The built-in vault on the Windows Credential Manager, which needs neither configuration
    /// nor unlocking.
    /// </summary>
    public class CredManVault : ISecretVault
    {
        public string Name { get { return "CredentialManager"; } }
        public string Module { get { return "CredentialManagerVault"; } }
        public bool Supported { get { return RuntimeInformation.IsOSPlatform(OSPlatform.Windows); } }

        public void Configure(PowerShell powerShell, IConfigurationService configurationService)
        {
        }

        public void Unlock(PowerShell powerShell, IConfigurationService configurationService)
        {
        }
    }
}
