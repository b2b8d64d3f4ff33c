/*
 * Marked as a service contract, it declares an API child process that takes an environment
 * configuration, starts and stops in an execution environment, and executes requests with
 * cancellation. It also adds and removes endpoints.
 */
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalAutomation
{
    [ServiceContract]
    public interface IApiProxy : IChildProcess
    {
        ValueTask<string> SetEnvironment(EnvironmentConfig environmentConfig);

        ValueTask<ApiResponse> ExecuteAsync(ApiRequest request, CancellationToken cancellationToken);

        Task StartAsync(ExecutionEnvironment executionEnvironment);
        Task StopAsync();

        ValueTask AddEndpointAsync(Endpoint callback);

        ValueTask RemoveEndpointAsync(Endpoint callback);

        /// <summary>
        /// Reports which of the two proxy kinds declared below the implementation is.
        /// </summary>
        ProxyType ProxyType { get; }

    }

    public enum ProxyType
    {
        Grpc,
        Integrated
    }
}
