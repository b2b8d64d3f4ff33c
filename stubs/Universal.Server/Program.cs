// Stand-in for the script-automation server, which is not part of this project. It serves on
// loopback the server side that the agents call, starts an agent by its real entry point on a
// background thread (or creates an in-process service itself), then reads one call a line from
// standard input and prints each reply. See the README for its modes and input lines.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Grpc.Core;
using PowerShellUniversal;
using ProtoBuf.Grpc.Client;
using ProtoBuf.Grpc.Server;

namespace Universal.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return Run(args, Console.In, Console.Out);
        }

        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            switch (args.FirstOrDefault())
            {
                case "security":
                    RunAgent<ISecurityService>(port => Security.Startup.Start(port, Environment.ProcessId, port), input, output);
                    return 0;
                case "dashboard":
                    RunAgent<IDashboardServer>(port => UniversalDashboard.Startup.Start(port, Environment.ProcessId, port), input, output);
                    return 0;
                case "terminal":
                    RunAgent<ITerminalServiceGrpc>(port => PowerShellUniversal.Host.TerminalEntryPoint.Start(Environment.ProcessId, port, 1), input, output);
                    return 0;
                case "database":
                    new LineDispatcher(new DatabaseCalls(InMemoryDatabase.Load(args[1])), typeof(DatabaseCalls), output).Run(input);
                    return 0;
                case "api":
                    RunService(port => new UniversalAutomation.Host.ApiService(GrpcUniversalClient.GetClient(port)), input, output);
                    return 0;
                case "secrets":
                    // The module stand-ins are copied beside this program.
                    Environment.SetEnvironmentVariable("PSModulePath", Path.Combine(AppContext.BaseDirectory, "Modules") + Path.PathSeparator + Environment.GetEnvironmentVariable("PSModulePath"));
                    new LineDispatcher(new SecretCalls(new UniversalAutomation.SecretManagerService(new StandInConfiguration())), typeof(SecretCalls), output).Run(input);
                    return 0;
                default:
                    output.WriteLine("usage: Universal.Server security|dashboard|terminal|api|secrets|database SEED.json");
                    return 2;
            }
        }

        /// <summary>
        /// Serves the server side that the agents and services call on a free loopback port.
        /// </summary>
        private static Grpc.Core.Server StartServer(ServerSide serverSide)
        {
            var server = new Grpc.Core.Server
            {
                Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) }
            };
            server.Services.AddCodeFirst<IAgent>(serverSide);
            server.Services.AddCodeFirst<IServerClient>(serverSide);
            server.Services.AddCodeFirst<IDashboardClient>(serverSide);
            server.Start();
            return server;
        }

        /// <summary>
        /// Starts the agent with the server side's port and opens the agent's contract once it
        /// reports its own port.
        /// </summary>
        private static void RunAgent<TContract>(Action<int> start, TextReader input, TextWriter output) where TContract : class
        {
            var serverSide = new ServerSide(output);
            var server = StartServer(serverSide);

            var port = server.Ports.First().BoundPort;
            new Thread(() => start(port)) { IsBackground = true }.Start();

            var agent = serverSide.WaitForAgent(TimeSpan.FromSeconds(60));
            var channel = new Channel($"127.0.0.1:{agent.Port}", ChannelCredentials.Insecure);
            var contract = channel.CreateGrpcService<TContract>();

            new LineDispatcher(contract, typeof(TContract), output).Run(input);
            channel.ShutdownAsync().Wait();
            server.ShutdownAsync().Wait();
        }

        /// <summary>
        /// Creates an in-process service as the server does, handing it the server side's port.
        /// </summary>
        private static void RunService<TService>(Func<int, TService> create, TextReader input, TextWriter output)
        {
            var server = StartServer(new ServerSide(output));

            new LineDispatcher(create(server.Ports.First().BoundPort), typeof(TService), output).Run(input);
            server.ShutdownAsync().Wait();
        }
    }
}
