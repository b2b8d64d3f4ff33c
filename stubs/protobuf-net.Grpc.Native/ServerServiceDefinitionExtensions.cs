// Stand-in for protobuf-net.Grpc.Native, which the package registry does not serve: only the
// AddCodeFirst extension that the agents call, serving the unary methods of a code-first contract
// on a Grpc.Core Server.
using System;
using Grpc.Core;
using ProtoBuf.Grpc.Configuration;

namespace ProtoBuf.Grpc.Server
{
    public static class ServerServiceDefinitionExtensions
    {
        public static int AddCodeFirst<TService>(this global::Grpc.Core.Server.ServiceDefinitionCollection services, TService service) where TService : class
        {
            var builder = ServerServiceDefinition.CreateBuilder();
            var count = new UnaryBinder().Bind(builder, typeof(TService), null, service);
            services.Add(builder.Build());
            return count;
        }

        private sealed class UnaryBinder : ServerBinder
        {
            protected override bool TryBind<TService, TRequest, TResponse>(ServiceBindContext bindContext, Method<TRequest, TResponse> method, MethodStub<TService> stub)
            {
                if (method.Type != MethodType.Unary)
                {
                    return false;
                }

                ((ServerServiceDefinition.Builder)bindContext.State).AddMethod(method, stub.CreateDelegate<UnaryServerMethod<TRequest, TResponse>>());
                return true;
            }
        }
    }
}
