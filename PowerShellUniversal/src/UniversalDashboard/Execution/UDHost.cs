using System;
using System.Globalization;
using System.Management.Automation;
using System.Management.Automation.Host;

namespace UniversalDashboard.Execution
{
    /// <summary>
    /// The host that the dashboard's runspaces run under. It has no console: its private data is
    /// the host state.
    /// </summary>
    public class UDHost : PSHost
    {
        private readonly HostState _hostState;

        public UDHost(HostState hostState)
        {
            _hostState = hostState;
        }

        /// <summary>
        /// Each read wraps the same state in a new PSObject. Scripts reach it through
        /// $Host.PrivateData.
        /// </summary>
        public override PSObject PrivateData { get { return new PSObject(_hostState); } }
        /// <summary>
        /// Both cultures follow the thread that reads them, not a culture fixed when the host was
        /// built.
        /// </summary>
        public override CultureInfo CurrentCulture { get { return CultureInfo.CurrentCulture; } }
        public override CultureInfo CurrentUICulture { get { return CultureInfo.CurrentUICulture; } }
        public override Guid InstanceId { get; } = Guid.NewGuid();
        public override string Name { get { return "UDHost"; } }
        public override PSHostUserInterface UI { get { return null; } }
        public override Version Version { get { return new Version(1, 0); } }

        /// <summary>
        /// Nested prompts, application notifications and exit requests are accepted and ignored, so
        /// exit in a script never ends the process through this host.
        /// </summary>
        public override void EnterNestedPrompt()
        {
        }

        public override void ExitNestedPrompt()
        {
        }

        public override void NotifyBeginApplication()
        {
        }

        public override void NotifyEndApplication()
        {
        }

        public override void SetShouldExit(int exitCode)
        {
        }
    }
}
