using System.ServiceModel;
using System.Threading.Tasks;

namespace PowerShellUniversal
{
    /// <summary>
    /// Contract of the server side that an agent reports its port to.
    /// </summary>
    [ServiceContract]
    public interface IAgent
    {
        ValueTask SetAgentInformation(AgentInformation agentInformation);
    }
}
