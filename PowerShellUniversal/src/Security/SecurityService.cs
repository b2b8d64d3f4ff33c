/*
 * Hosts the security agent as a child process. Start ties the process to its parent's exit,
 * connects to the Universal server and to the IAgent service at the given port, serves
 * ISecurityService on a free loopback port and reports that port to the agent. SetEnvironment then
 * builds the SecurityProcessor that the authenticate and authorize calls delegate to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using ProtoBuf.Grpc.Server;
using PowerShellUniversal;
using UniversalAutomation;
using System.Threading;
using UniversalAutomation.Host;
using System.Diagnostics;
using ProtoBuf.Grpc.Client;

namespace Security
{
    public class SecurityService : ISecurityService, IChildProcess
    {
        public Server _server;
        private Channel _channel;
        private IAgent _client;
        private EnvironmentConfig _environment;
        private IClient _universalClient;
        private SecurityProcessor _securityProcessor;

        public void Start(int port, int parentProcessId, int universalPort)
        {
            try
            {
                var parentProc = Process.GetProcessById(parentProcessId);
                parentProc.EnableRaisingEvents = true;
                parentProc.Exited += (sender, e) =>
                {
                    // Failing to find or watch the parent is ignored.
                    Environment.Exit(1);
                };
            } catch
            {
            }

            GrpcEnvironment.SetLogger(new Grpc.Core.Logging.ConsoleLogger());
            _universalClient = GrpcUniversalClient.GetClient(universalPort);

            // The port argument is where the IAgent service listens, separate from universalPort.
            _channel = new Channel($"127.0.0.1:{port}", ChannelCredentials.Insecure, new[] { 
                new ChannelOption("grpc.max_receive_message_length", -1),
                new ChannelOption("grpc.max_send_message_length", -1)
            });

            _client = GrpcClientFactory.CreateGrpcService<IAgent>(_channel);

            _server = new Server(new[] { 
                new ChannelOption("grpc.max_receive_message_length", -1),
                new ChannelOption("grpc.max_send_message_length", -1)
            })
            {
                // Port 0 lets the OS choose; BoundPort then carries the chosen number to the
                // agent.
                Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) }
            };

            _server.Services.AddCodeFirst<ISecurityService>(this);
            _server.Start();

            _client.SetAgentInformation(new AgentInformation { Port = _server.Ports.First().BoundPort });

            // Blocks for good on an event nothing can set, so the gRPC server stays up until the
            // process is exited.
            new ManualResetEvent(false).WaitOne();
        }

        public async ValueTask SetEnvironment(EnvironmentConfig environment)
        {
            await Task.CompletedTask;
            _environment = environment;
            _securityProcessor = new SecurityProcessor(_environment, _universalClient);
        }

        /// <summary>
        /// SetEnvironment must have run first; until then _securityProcessor is null.
        /// </summary>
        public async ValueTask<AuthenticateResponse> AuthenticateAsync(AuthenticateRequest request)
        {
            return await _securityProcessor.AuthenticateAsync(request);
        }

        public async ValueTask<AuthorizationResponse> AuthorizeAsync(AuthorizationRequest request)
        {
            return await _securityProcessor.AuthorizeAsync(request);
        }

        /// <summary>
        /// Answered locally from RunspaceTools, as StartupImpl does too.
        /// </summary>
        public async ValueTask<List<ChildRunspace>> GetRunspaces()
        {
            await Task.CompletedTask;
            return RunspaceTools.GetRunspaces();
        }

        public async ValueTask ResetRunspacePool()
        {
            await Task.CompletedTask;
        }
    }
}
