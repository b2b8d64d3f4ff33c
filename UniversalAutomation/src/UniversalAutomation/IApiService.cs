/*
 * Declares control of an API host: adding and removing endpoints, starting, stopping and
 * restarting, and handling an HTTP request with a bool result.
 */
using System.Threading.Tasks;

namespace UniversalAutomation
{
    public interface IApiService
    {
        Task AddEndpointAsync(PowerShellUniversal.Endpoint endpoint);
        Task<bool> ExecuteAsync(Microsoft.AspNetCore.Http.HttpContext httpContext);
        Task RemoveEndpointAsync(long id);
        Task RestartAsync();
        Task StartAsync();
        Task StopAsync();
    }
}
