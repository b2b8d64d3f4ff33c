/*
 * Adds and removes endpoints and executes an HttpContext, returning a bool. It can stop, restart
 * with or without a new execution environment, and reset runspace pools.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using PowerShellUniversal;
using Endpoint = PowerShellUniversal.Endpoint;

namespace UniversalAutomation
{
    public interface IApiService
    {
        Task AddEndpointAsync(Endpoint endpoint);
        Task<bool> ExecuteAsync(HttpContext httpContext);
        Task RemoveEndpointAsync(Endpoint endpoint);
        Task RestartAsync();
        Task RestartAsync(ExecutionEnvironment environment);
        Task StopAsync();
        Task ResetRunspacePools();
    }
}
