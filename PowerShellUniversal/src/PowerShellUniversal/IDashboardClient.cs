/*
 * Service contract for reporting dashboard startup success or error, logging at three levels,
 * sending websocket messages and agent info. Every text payload is wrapped in StringRequest.
 */
using System.Threading.Tasks;
using System.ServiceModel;
using UniversalAutomation;

namespace PowerShellUniversal
{
    [ServiceContract]
    public interface IDashboardClient
    {
        ValueTask SendWebsocket(DashboardWebsocketMessage message);
        ValueTask SetAgentInfo(AgentInformation agentInformation);
        ValueTask StartupError(StringRequest message);
        ValueTask LogError(StringRequest logMessage);
        ValueTask LogInfo(StringRequest logMessage);
        ValueTask LogWarning(StringRequest logMessage);
        ValueTask StartupComplete();
    }
}
