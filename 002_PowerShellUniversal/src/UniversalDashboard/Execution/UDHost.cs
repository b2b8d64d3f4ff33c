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

        public override PSObject PrivateData => new PSObject(_hostState);
        public override CultureInfo CurrentCulture => CultureInfo.CurrentCulture;
        public override CultureInfo CurrentUICulture => CultureInfo.CurrentUICulture;
        public override Guid InstanceId { get; } = Guid.NewGuid();
        public override string Name => "UDHost";
        public override PSHostUserInterface UI => null;
        public override Version Version => new Version(1, 0);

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
