/*
 * Builds a code-first gRPC client for the IClient service on localhost at the given port, with
 * message size limits removed by the -1 channel options.
 */
using Grpc.Core;
using ProtoBuf.Grpc.Client;

namespace PowerShellUniversal
{
    public class GrpcUniversalClient
    {
        public static IClient GetClient(int port)
        {
            var channel = new Channel($"localhost:{port}", ChannelCredentials.Insecure, new[] { 
                new ChannelOption("grpc.max_receive_message_length", -1),
                new ChannelOption("grpc.max_send_message_length", -1)
            });

            return channel.CreateGrpcService<IClient>();
        }
    }
}
