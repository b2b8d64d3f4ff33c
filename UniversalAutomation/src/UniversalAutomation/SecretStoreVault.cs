using System.Management.Automation;
using PowerShellUniversal;
using UniversalAutomation.Common;

namespace UniversalAutomation
{
    /// <summary>
    /// The built-in vault on the SecretStore module, guarded by the configured password.
    /// </summary>
    public class SecretStoreVault : ISecretVault
    {
        public string Name { get { return "SecretStore"; } }
        public string Module { get { return "Microsoft.PowerShell.SecretStore"; } }
        public bool Supported { get { return true; } }

        public void Configure(PowerShell powerShell, IConfigurationService configurationService)
        {
            // AddStatement appends a new statement to the caller's pipeline, so nothing runs until
            // the caller invokes it. Interaction None and Confirm false keep the command from
            // prompting.
            powerShell.AddStatement().AddCommand("Set-SecretStoreConfiguration")
                .AddParameter("Authentication", "Password")
                .AddParameter("Interaction", "None")
                .AddParameter("Password", Password(configurationService))
                .AddParameter("Confirm", false);
        }

        public void Unlock(PowerShell powerShell, IConfigurationService configurationService)
        {
            powerShell.AddStatement().AddCommand("Unlock-SecretStore").AddParameter("Password", Password(configurationService));
        }

        private static System.Security.SecureString Password(IConfigurationService configurationService)
        {
            // The setting is read on each call, so a changed password applies to the next
            // Configure or Unlock.
            return configurationService.GetSetting(ConfigurationSetting.SecretStorePassword).ToSecureString();
        }
    }
}
