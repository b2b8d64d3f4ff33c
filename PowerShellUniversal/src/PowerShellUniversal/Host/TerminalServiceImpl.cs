/*
 * Runs the terminal agent as a child process. Start ties the process to its parent's exit, opens a
 * client back to the Universal server, hosts ITerminalServiceGrpc on a free loopback port and
 * reports that port. It then blocks until SetEnvironment supplies the configuration and builds the
 * TerminalService, and after that blocks for good, so only something that exits the process, such
 * as the parent-exit handler, ends it. ExecuteCommandAsync forwards commands to that
 * TerminalService once it exists.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Grpc.Core.Logging;
using ProtoBuf.Grpc.Server;
using PowerShellUniversal;
using PowerShellUniversal.Host.Terminal;

namespace PowerShellUniversal.Host
{

    public class TerminalServiceImpl : ITerminalServiceGrpc
    {
        public Server _server;
        private EnvironmentConfig _environment;
        private IClient _universalClient;
        private ManualResetEvent _manualResetEvent;
        private ITerminalService _terminalService = null;

        public void Start(int parentProcessId, int universalPort, long instanceId)
        {
            _manualResetEvent = new ManualResetEvent(false);

            try
            {
                // If the parent cannot be found or watched, the exception is ignored and the host
                // runs without exiting when the parent does.
                var parentProc = Process.GetProcessById(parentProcessId);
                parentProc.EnableRaisingEvents = true;
                parentProc.Exited += (sender, e) =>
                {
                    Environment.Exit(1);
                };
            }
            catch
            {
            }

            GrpcEnvironment.SetLogger(new ConsoleLogger());
            _universalClient = GrpcUniversalClient.GetClient(universalPort);

            _server = new Server(new[] {
                new ChannelOption("grpc.max_receive_message_length", -1),
                new ChannelOption("grpc.max_send_message_length", -1)
            })
            {
                // Port 0 lets the OS pick a free port; BoundPort read after Start gives the real
                // one, for example 52117, and that is the number reported to the server.
                Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) }
            };

            _server.Services.AddCodeFirst<ITerminalServiceGrpc>(this);
            _server.Start();

            var agentInformation = new AgentInformation();
            agentInformation.ProcessId = instanceId;
            agentInformation.Port = _server.Ports.First().BoundPort;
            agentInformation.AgentType = AgentType.Terminal;

            _universalClient.SetAgentInformation(agentInformation).ToResult();

            // Released by SetEnvironment; the wait that follows uses a fresh event that no code
            // can reach, so Start never returns and the gRPC server stays up.
            _manualResetEvent.WaitOne();

            new ManualResetEvent(false).WaitOne();
        }

        public async ValueTask SetEnvironment(EnvironmentConfig config)
        {
            await Task.CompletedTask;
            _environment = config;
            // Built before the reply, so a command sent right after SetEnvironment finds it.
            _terminalService = new TerminalService(_environment, _universalClient);
            _manualResetEvent.Set();
        }

        public async ValueTask<TerminalCommandResponse> ExecuteCommandAsync(TerminalCommandRequest request)
        {
            // Requests that arrive before SetEnvironment get this text instead of an exception.
            if (_terminalService == null)
            {
                return new TerminalCommandResponse {
                    Response = "Terminal not ready."
                };
            }

            var response = await _terminalService.ExecuteCommandAsync(request.Command);

            return new TerminalCommandResponse
            {
                Response = response
            };
        }
    }
}
