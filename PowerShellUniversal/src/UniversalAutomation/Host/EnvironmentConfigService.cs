using System;
using System.IO;
using System.Management.Automation.Runspaces;
using PowerShellUniversal;

namespace UniversalAutomation.Host
{
    /// <summary>
    /// Builds the session state that every runspace of an environment starts from.
    /// </summary>
    public static class EnvironmentConfigService
    {
        public static Action<string> LogAction { get; set; }

        public static InitialSessionState CreateSessionState(EnvironmentConfig config)
        {
            var sessionState = InitialSessionState.CreateDefault();

            // Module paths are appended to this process's PSModulePath so that a startup module resolves.
            foreach (var path in config.PSModulePath)
            {
                Log($"Adding module path {path}.");
                Environment.SetEnvironmentVariable("PSModulePath", Environment.GetEnvironmentVariable("PSModulePath") + Path.PathSeparator + path);
            }

            return sessionState;
        }

        private static void Log(string message)
        {
            LogAction?.Invoke(message);
        }
    }
}
