/*
 * Service contract for a dashboard child process, covering startup, sessions, state, endpoints,
 * assets, diagnostics and title.
 */
using System.Threading.Tasks;
using System.ServiceModel;
using UniversalAutomation;

namespace PowerShellUniversal
{
    [ServiceContract]
    public interface IDashboardServer : IChildProcess
    {
        ValueTask StartDashboard();
        ValueTask<StringRequest> StartupInfo(DashboardStartup message);
        ValueTask SetSessionId(DashboardSetSessionId sessionId);
        ValueTask RequestStateResponse(DashboardRequestStateResponse message);
        ValueTask UnregisterEvent(DashboardUnregisterEvent message);
        /// <summary>
        /// String and flag results come back wrapped. StartupInfo, GetDashboard, FindAsset,
        /// GetStartupError and GetTitle return StringRequest, and SessionExists returns
        /// BoolRequest.
        /// </summary>
        ValueTask<StringRequest> GetDashboard(DashboardInfo message);
        ValueTask<DashboardExecuteEndpointResponse> ExecuteEndpoint(DashboardExecuteEndpointRequest request);
        ValueTask<StringRequest> FindAsset(StringRequest message);
        ValueTask<BoolRequest> SessionExists(StringRequest id);
        ValueTask<DashboardDiagnostics> GetDiagnostics();
        ValueTask Continue(StringRequest id);
        ValueTask<StringRequest> GetStartupError();
        ValueTask<StringRequest> GetTitle();
        ValueTask RegisterEndpoint(RegisterEndpoint request);
    }
}
