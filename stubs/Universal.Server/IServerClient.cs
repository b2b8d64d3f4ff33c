// Part of the stand-in server: the members of IClient that the agents call, served under IClient's
// service name.
using System.ServiceModel;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace Universal.Server
{
    [ServiceContract(Name = "PowerShellUniversal.Client")]
    public interface IServerClient
    {
        ValueTask SetAgentInformation(AgentInformation agentInformation);
        ValueTask Log(AgentLogMessage message);
    }
}
