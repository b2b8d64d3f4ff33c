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

            // Module paths are appended to this process's PSModulePath so the modules below resolve.
            foreach (var path in config.PSModulePath)
            {
                Log($"Adding module path {path}.");
                Environment.SetEnvironmentVariable("PSModulePath", Environment.GetEnvironmentVariable("PSModulePath") + Path.PathSeparator + path);
            }

            if (config.Modules.Count > 0)
            {
                Log($"Importing modules {string.Join(", ", config.Modules)}.");
                sessionState.ImportPSModule(config.Modules.ToArray());
            }

            foreach (var variable in config.Variables)
            {
                sessionState.Variables.Add(new SessionStateVariableEntry(variable.Name, variable.Value, string.Empty));
            }

            // Startup scripts run each time a runspace built from this state opens.
            foreach (var script in config.StartupScripts)
            {
                Log($"Adding startup script {script}.");
                sessionState.StartupScripts.Add(script);
            }

            return sessionState;
        }

        private static void Log(string message)
        {
            LogAction?.Invoke(message);
        }
    }
}
