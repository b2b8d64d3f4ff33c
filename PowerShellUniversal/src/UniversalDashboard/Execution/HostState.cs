using UniversalDashboard.Services;

namespace UniversalDashboard.Execution
{
    /// <summary>
    /// What the dashboard's scripts reach through $Host.PrivateData.
    /// </summary>
    public class HostState
    {
        public EndpointService EndpointService { get; set; }
        public DashboardHubProxy DashboardHub { get; set; }
        public StateRequestService StateRequestService { get; set; }
        public bool DisableInteractiveHost { get; set; }
    }
}
