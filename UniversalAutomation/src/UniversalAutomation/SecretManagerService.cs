/*
 * Wraps the PowerShell SecretManagement module to register built-in vaults, list vaults and
 * secrets, read and write secrets, and run code as a stored credential. Each operation opens a
 * fresh runspace from GetRunspace and queues the target vault's unlock steps through UnlockVault
 * ahead of the actual cmdlet. It then invokes them together in one pipeline. A static semaphore
 * lets only one of these operations run at a time across all instances. Most failures are logged
 * and turned into false, default or empty results. RunImpersonated instead throws on non-Windows
 * platforms or failed logon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.Threading;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.PowerShell;
using Newtonsoft.Json;
using PowerShellUniversal;
using Microsoft.Win32.SafeHandles;

namespace UniversalAutomation
{
    public class SecretManagerService : ISecretManagerService
    {
        /// <summary>
        /// Null when built through the single-argument constructor, which is why every log call
        /// uses ?.
        /// </summary>
        private readonly ILogger logger;
        private readonly IConfigurationService configurationService;
        /// <summary>
        /// The two built-in vaults, rebuilt per instance. RegisterDefaultVaults, ImportSecrets and
        /// UnlockVault consider only these.
        /// </summary>
        private readonly IEnumerable<ISecretVault> _vaults;

        /// <summary>
        /// Runs once before the type is first used. It creates the shared semaphore, then imports
        /// SecretManagement and assigns GetRunspace to the module's
        /// PowerShellInvoker.CreateRunspace. Errors go to the console because no logger exists in a
        /// static context.
        /// </summary>
        static SecretManagerService()
        {
            // Initial count 1 and maximum 1, so only one holder at a time within this process.
            _semaphore = new Semaphore(1, 1);
            using (var runspace = GetRunspace())
            using (var initializePowerShell = PowerShell.Create())
            {
                initializePowerShell.Runspace = runspace;
                initializePowerShell.AddStatement().AddScript("Import-Module Microsoft.PowerShell.SecretManagement");
                initializePowerShell.AddStatement().AddScript("[Microsoft.PowerShell.SecretManagement.PowerShellInvoker]::CreateRunspace = [UniversalAutomation.SecretManagerService]::GetRunspace");
                initializePowerShell.Invoke();
                if(initializePowerShell.HadErrors)
                {
                    foreach(var err in initializePowerShell.Streams.Error)
                    {
                        Console.WriteLine($"Exception:" + err.Exception?.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Leaves logger null, so every later log call is skipped.
        /// </summary>
        public SecretManagerService(IConfigurationService configurationService)
        {
            this.configurationService = configurationService;
            _vaults = new List<ISecretVault>() { new CredManVault(), new SecretStoreVault() };
        }
        public SecretManagerService(ILogger<SecretManagerService> logger, IConfigurationService configurationService)
        {
            this.logger = logger;
            this.configurationService = configurationService;
            _vaults = new List<ISecretVault>() { new CredManVault(), new SecretStoreVault() };
        }

        /// <summary>
        /// Returns a new, already opened runspace with the default command set. The caller owns it
        /// and must dispose it.
        /// </summary>
        public static Runspace GetRunspace()
        {
            var iss = InitialSessionState.CreateDefault();
            iss.AuthorizationManager = new AuthorizationManager("Microsoft.PowerShell");
            // On Windows the execution policy is set to Unrestricted for this session, so module
            // scripts load regardless of machine policy.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                iss.ExecutionPolicy = ExecutionPolicy.Unrestricted;
            }

            var runspace = RunspaceFactory.CreateRunspace(iss);
            runspace.Open();

            return runspace;
        }


        /// <summary>
        /// Registers each supported built-in vault in its own runspace. Reported errors are logged
        /// and the loop moves on to the next vault. A thrown exception lands in the outer catch and
        /// skips the remaining vaults.
        /// </summary>
        public void RegisterDefaultVaults()
        {
            try
            {
                foreach (var vault in _vaults.Where(m => m.Supported))
                {
                    using (var runspace = GetRunspace())
                    using (var powerShell = PowerShell.Create())
                    {
                        powerShell.Runspace = runspace;
                        powerShell.AddStatement().AddScript("Import-Module Microsoft.PowerShell.SecretManagement");
                        // -AllowClobber lets an existing registration with the same name be
                        // replaced instead of failing.
                        powerShell.AddStatement().AddScript($"Register-SecretVault -Name '{vault.Name}' -Module '{vault.Module}' -AllowClobber");
                        // Configure adds its steps after registration and before the single Invoke
                        // below, so they run in the same pipeline once the vault is registered.
                        vault.Configure(powerShell, configurationService);
                        
                        powerShell.Invoke();
                        if (powerShell.HadErrors)
                        {
                            logger?.LogError($"Error registering vault {vault.Name}");
                            foreach (var err in powerShell.Streams.Error)
                            {
                                logger?.LogError(err.Exception, $"Exception:");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "Error registering built-in local vault");
            }
        }

        /// <summary>
        /// Returns true when Get-SecretInfo yields at least one object for that vault and name,
        /// even if errors were also reported. An exception from Invoke returns false without
        /// logging. Other exceptions are logged and return false.
        /// </summary>
        public bool SecretExists(string vaultName, string name)
        {
            try
            {
                _semaphore.WaitOne();
                using (var runspace = GetRunspace())
                using (var powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = runspace;
                    // Unlock steps must be queued before the query so they run first within the
                    // same Invoke.
                    UnlockVault(vaultName, powerShell);
                    powerShell.AddStatement().AddCommand("Get-SecretInfo").AddParameter("Vault", vaultName).AddParameter("Name", name);

                    try
                    {
                        var results = powerShell.Invoke().FirstOrDefault();

                        if (powerShell.HadErrors)
                        {
                            var err = powerShell.Streams.Error.First();
                            logger?.LogError($"Failed to read secret :" + err.ToString());
                        }

                        return results != null;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, $"Failed to read secret.");
                return false;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Returns the first output converted to T, so a missing secret gives default(T), which is
        /// null for string or PSCredential. Any exception is logged and also gives default(T).
        /// </summary>
        public T GetSecret<T>(string vault, string name)
        {
            try
            {
                _semaphore.WaitOne();
                using (var runspace = GetRunspace())
                using (var powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = runspace;
                    UnlockVault(vault, powerShell);
                    // -AsPlainText makes string secrets come back as plain strings rather than
                    // SecureString.
                    powerShell.AddStatement().AddCommand("Get-Secret").AddParameter("Vault", vault).AddParameter("Name", name).AddParameter("AsPlainText");
                   
                    var secret = powerShell.Invoke<T>().FirstOrDefault();

                        if (powerShell.HadErrors)
                        {
                            var err = powerShell.Streams.Error.First();
                            logger?.LogError(err.Exception, $"Failed to read secret: {err}");
                        }

                        return secret;
                }
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, $"Failed to read secret.");
                return default(T);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Windows only. The credential's Vault and Name are read through GetSecret, so this call
        /// also waits on the semaphore. It logs that user on interactively, loads their profile and
        /// runs func under their token, returning func's result. Exceptions from func propagate
        /// after the finally block cleans up.
        /// </summary>
        public T RunImpersonated<T>(Variable credential, Func<T> func)
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) throw new Exception("Run As is not supported for the integrated environment on this platform.");

            IntPtr cachedToken = IntPtr.Zero;
            var secretCredential = GetSecret<PSCredential>(credential.Vault, credential.Name);

            bool loginSucceeded = Native.LogonUser(secretCredential.UserName, null, secretCredential.GetNetworkCredential().Password,
                 Native.LOGON32_LOGON_INTERACTIVE, Native.LOGON32_PROVIDER_DEFAULT, ref cachedToken);

            // Captured right after LogonUser so that no later native call can overwrite the last
            // error before it is reported.
            var error = Marshal.GetLastWin32Error();
            var result = default(T);

            if (loginSucceeded)
            {
                // Disable the registry cache to force the personal store to load from the network at logon if using a roaming profile.
                Native.RegDisablePredefinedCache();

                var profileInfo = new Native.PROFILEINFO();
                profileInfo.lpUserName = secretCredential.UserName;
                profileInfo.dwSize = Marshal.SizeOf(profileInfo);

                // hProfile is filled in by this call and is needed by UnloadUserProfile in the
                // finally block.
                if (!Native.LoadUserProfile(cachedToken, ref profileInfo))
                {
                    error = Marshal.GetLastWin32Error();
                    throw new Exception($"Failed to load user profile ({error}). {new Win32Exception(error)}");
                }

                // CloseHandle below closes the token, so the safe handle is then marked invalid
                // and does not close it a second time.
                var tokenHandle = new SafeAccessTokenHandle(cachedToken);
                try
                {
                   result = WindowsIdentity.RunImpersonated(tokenHandle, func);
                }
                finally
                {
                    // The profile is unloaded while the token is still open, since
                    // UnloadUserProfile takes that token, and only then is the token closed.
                    Native.UnloadUserProfile(cachedToken, profileInfo.hProfile);
                    Native.CloseHandle(cachedToken);
                    tokenHandle.SetHandleAsInvalid();
                }
            }
            else
            {
                 // The token is also passed to CloseHandle on the failure path before throwing
                 // with the Win32 code and message.
                 Native.CloseHandle(cachedToken);
                 throw new Exception($"Failed to login user ({error}). {new Win32Exception(error)}");
            }

            return result;
        }

        /// <summary>
        /// Lists secrets without reading their values. Unlock steps for every built-in vault are
        /// queued first. An unfiltered Get-SecretInfo then returns secrets from all registered
        /// vaults, and each becomes a Variable flagged Secret with its name, vault name and type.
        /// On failure the error is logged and whatever was collected is returned, so the result is
        /// never null.
        /// </summary>
        public IEnumerable<Variable> ImportSecrets()
        {
            var variables = new List<Variable>();

            try
            {
                _semaphore.WaitOne();
                using (var runspace = GetRunspace())
                using (var powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = runspace;
                    foreach(var vault in _vaults)
                    {
                        UnlockVault(vault.Name, powerShell);
                    }

                    powerShell.AddStatement().AddCommand("Get-SecretInfo");
                    foreach (var result in powerShell.Invoke())
                    {
                        variables.Add(new Variable()
                        {
                            Name = result.Properties["Name"].Value.ToString(),
                            Vault = result.Properties["VaultName"].Value.ToString(),
                            Secret = true,
                            Type = result.Properties["Type"].Value.ToString()
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, $"Failed to load secrets.");
            }
            finally
            {
                _semaphore.Release();
            }

            return variables;
        }

        /// <summary>
        /// Returns the names of every registered vault, not only the built-in ones. The list is
        /// empty if listing fails.
        /// </summary>
        public IEnumerable<string> GetVaults()
        {
            var vaults = new List<string>();

            try
            {
                _semaphore.WaitOne();
                using (var runspace = GetRunspace())
                using (var listVaultsPowerShell = PowerShell.Create())
                {
                    listVaultsPowerShell.Runspace = runspace;
                    listVaultsPowerShell.AddStatement().AddScript($"(Get-SecretVault).Name");
                    foreach (var result in listVaultsPowerShell.Invoke<string>())
                    {
                        vaults.Add(result);
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, $"Failed to load vaults.");
            }
            finally
            {
                _semaphore.Release();
            }

            return vaults;
        }

        /// <summary>
        /// Both overloads pass the value as object to SetSecretImpl, so Set-Secret receives the
        /// PSCredential or string as given.
        /// </summary>
        public bool SetSecret(string name, PSCredential value, string vault)
        {
            return SetSecretImpl(name, value, vault);
        }

        public bool SetSecret(string name, string value, string vault)
        {
            return SetSecretImpl(name, value, vault);
        }

        /// <summary>
        /// Returns false when Set-Secret reports errors or throws.
        /// </summary>
        private bool SetSecretImpl(string name, object value, string vault)
        {
            try
            {
                _semaphore.WaitOne();
                using (var runspace = GetRunspace())
                using (var powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = runspace;
                    UnlockVault(vault, powerShell);
                    // Unlock steps precede Set-Secret in one pipeline. Only the first reported
                    // error is logged, as a warning, while thrown exceptions are logged as errors.
                    powerShell.AddStatement().AddCommand("Set-Secret").AddParameter("Name", name).AddParameter("Secret", value).AddParameter("Vault", vault);

                    powerShell.Invoke();

                    if (powerShell.HadErrors)
                    {
                        var err = powerShell.Streams.Error.First();
                        logger?.LogWarning($"There was an error attempting to set the set :" + err.ToString());
                        return false;
                    }
                }

                
                return true;
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, $"Failed to set secret.");
                return false;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Matches the name case-insensitively against the built-in vaults and lets that vault add
        /// its unlock steps to the caller's pipeline. Vaults outside that list get no unlock step
        /// and the caller's command runs as is.
        /// </summary>
        private void UnlockVault(string vaultName, PowerShell powerShell)
        {
            var vault = _vaults.FirstOrDefault(m => m.Name.Equals(vaultName, StringComparison.OrdinalIgnoreCase));

            if (vault == null) return;

            vault.Unlock(powerShell, configurationService);
        }
        /// <summary>
        /// Static, so it is shared by every instance and serialises SecretExists, GetSecret,
        /// ImportSecrets, GetVaults and SetSecretImpl process-wide.
        /// </summary>
        private static Semaphore _semaphore;
    }
}
