/*
 * Runs the dashboard child process as a gRPC server that forwards dashboard calls to one
 * UniversalDashboardService. Start ties the process to its parent's exit, connects to the
 * dashboard client at the given port and to the Universal server, serves IDashboardServer on a
 * free port and reports it. It then waits up to ten seconds for StartupInfo before blocking on the
 * shutdown event. The two ManualResetEvent fields carry that handshake between the gRPC handler
 * threads and the thread inside Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using UniversalAutomation.Host;
using ProtoBuf.Grpc.Server;
using System.Threading;
using PowerShellUniversal;
using System.Diagnostics;
using ProtoBuf.Grpc.Client;

namespace UniversalDashboard
{
    public class StartupImpl : IDashboardServer, IChildProcess
    {
        private Server _server;
        private Channel _channel;
        private IDashboardClient _client;
        /// <summary>
        /// Set by StartupInfo once the dashboard service has taken the startup message.
        /// </summary>
        private ManualResetEvent startInfoSent;
        private ManualResetEvent shutdown;

        private UniversalDashboardService _universalDashboardService;

        public void Start(int port, int parentProcessId, int universalPort)
        {
            shutdown = new ManualResetEvent(false);

            try
            {
                var parentProc = Process.GetProcessById(parentProcessId);
                parentProc.EnableRaisingEvents = true;
                parentProc.Exited += (sender, e) =>
                {
                    Environment.Exit(1);
                };
            } catch (Exception e)
            {
                // A missing parent is logged and the process keeps running without tying its
                // lifetime to it.
                Console.WriteLine(e.Message);
            }

            _channel = new Channel($"127.0.0.1:{port}", ChannelCredentials.Insecure, new[] { 
                new ChannelOption("grpc.max_receive_message_length", -1),
                new ChannelOption("grpc.max_send_message_length", -1)
            });

            _client = GrpcClientFactory.CreateGrpcService<IDashboardClient>(_channel);
            var universalClient = GrpcUniversalClient.GetClient(universalPort);

            // One service instance handles the forwarded calls, holding both the dashboard client
            // and the Universal client.
            _universalDashboardService = new UniversalDashboardService(_client, universalClient);

            _server = new Server(new[] { 
                new ChannelOption("grpc.max_receive_message_length", -1),
                new ChannelOption("grpc.max_send_message_length", -1)
            })
            {
                // Port 0 means any free port; BoundPort below gives the actual one sent to the
                // client.
                Ports = { new ServerPort("localhost", 0, ServerCredentials.Insecure) }
            };

            _server.Services.AddCodeFirst<IDashboardServer>(this);
            // Created before the server starts, so a StartupInfo call arriving right away sets an
            // existing event rather than a null field.
            startInfoSent = new ManualResetEvent(false);

            _server.Start();
            _client.SetAgentInfo(new AgentInformation { Port = _server.Ports.First().BoundPort });

            _client.LogInfo("Waiting for dashboard information...");

            // The bool result is not checked: after 10000 ms (ten seconds) Start continues and
            // logs the received message whether or not StartupInfo arrived.
            startInfoSent.WaitOne(10000);

            try
            {
                _client.LogInfo("Dashboard information received. Starting dashboard.");
                shutdown.WaitOne();
            }
            catch (Exception e)
            {
                // Failures of the logging calls or the wait are reported to the client as a
                // startup error with an empty text.
                Console.WriteLine(e.Message);
                _client.LogError($"Failed to start dashboard. {e.Message}");
                _client.StartupError(string.Empty);
            }
        }

        public async ValueTask StartDashboard()
        {
            await _universalDashboardService.StartDashboard();
        }

        /// <summary>
        /// The event is set only after the service call completes; if that call throws, Start waits
        /// out the full ten seconds.
        /// </summary>
        public async ValueTask<StringRequest> StartupInfo(DashboardStartup message)
        {
            var result = await _universalDashboardService.StartupInfo(message);
            startInfoSent.Set();
            return result;
        }

        public async ValueTask SetSessionId(DashboardSetSessionId sessionId)
        {
            await _universalDashboardService.SetSessionId(sessionId);
        }

        public async ValueTask RequestStateResponse(DashboardRequestStateResponse message)
        {
            await _universalDashboardService.RequestStateResponse(message);
        }

        public async ValueTask UnregisterEvent(DashboardUnregisterEvent message)
        {
            await _universalDashboardService.UnregisterEvent(message);
        }

        public async ValueTask<StringRequest> GetStartupError()
        {
            return await _universalDashboardService.GetStartupError();
        }

        public async ValueTask<StringRequest> GetDashboard(DashboardInfo message)
        {
            return await _universalDashboardService.GetDashboard(message);
        }

        public async ValueTask<DashboardExecuteEndpointResponse> ExecuteEndpoint(DashboardExecuteEndpointRequest request)
        {
            return await _universalDashboardService.ExecuteEndpoint(request);
        }

        public async ValueTask<StringRequest> FindAsset(StringRequest message)
        {
            return await _universalDashboardService.FindAsset(message);
        }

        public async ValueTask<BoolRequest> SessionExists(StringRequest id)
        {
            return await _universalDashboardService.SessionExists(id);
        }

        public async ValueTask<DashboardDiagnostics> GetDiagnostics()
        {
            return await _universalDashboardService.GetDiagnostics();
        }

        /// <summary>
        /// Answered locally from RunspaceTools rather than through UniversalDashboardService.
        /// </summary>
        public async ValueTask<List<ChildRunspace>> GetRunspaces()
        {
            await Task.CompletedTask;
            return RunspaceTools.GetRunspaces();
        }

        public async ValueTask Continue(StringRequest id)
        {
            // Only the string inside the request is passed on.
            await _universalDashboardService.Continue(id.Value);
        }

        public async ValueTask<StringRequest> GetTitle()
        {
            return await _universalDashboardService.GetTitle();
        }

        public async ValueTask ResetRunspacePool()
        {
            await _universalDashboardService.ResetRunspacePool();
        }

        public async ValueTask RegisterEndpoint(RegisterEndpoint request)
        {
            await _universalDashboardService.RegisterEndpoint(request);
        }
    }
}
