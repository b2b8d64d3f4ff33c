// Part of the stand-in server: the server side that the agents call back. It learns each agent's
// port and prints every call-back as a line starting with "<< ".
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PowerShellUniversal;

namespace Universal.Server
{
    public class ServerSide : IAgent, IServerClient, IDashboardClient
    {
        private readonly TextWriter _output;
        private readonly TaskCompletionSource<AgentInformation> _agent = new TaskCompletionSource<AgentInformation>(TaskCreationOptions.RunContinuationsAsynchronously);

        public ServerSide(TextWriter output)
        {
            _output = output;
        }

        /// <summary>
        /// Waits for the agent to report its port.
        /// </summary>
        public AgentInformation WaitForAgent(TimeSpan timeout)
        {
            if (!_agent.Task.Wait(timeout))
            {
                throw new TimeoutException("The agent did not report its port.");
            }

            return _agent.Task.Result;
        }

        private ValueTask Print(string name, object value = null)
        {
            lock (_output)
            {
                _output.WriteLine(value == null ? $"<< {name}" : $"<< {name} {JsonConvert.SerializeObject(value)}");
                _output.Flush();
            }

            return default;
        }

        public ValueTask SetAgentInformation(AgentInformation agentInformation)
        {
            _agent.TrySetResult(agentInformation);
            return default;
        }

        public ValueTask SetAgentInfo(AgentInformation agentInformation)
        {
            return SetAgentInformation(agentInformation);
        }

        public ValueTask Log(AgentLogMessage message)
        {
            return Print(nameof(Log), message);
        }

        public ValueTask SendWebsocket(DashboardWebsocketMessage message)
        {
            return Print(nameof(SendWebsocket), message);
        }

        public ValueTask StartupError(StringRequest message)
        {
            return Print(nameof(StartupError), message.Value);
        }

        public ValueTask LogError(StringRequest logMessage)
        {
            return Print(nameof(LogError), logMessage.Value);
        }

        public ValueTask LogInfo(StringRequest logMessage)
        {
            return Print(nameof(LogInfo), logMessage.Value);
        }

        public ValueTask LogWarning(StringRequest logMessage)
        {
            return Print(nameof(LogWarning), logMessage.Value);
        }

        public ValueTask StartupComplete()
        {
            return Print(nameof(StartupComplete));
        }
    }
}
