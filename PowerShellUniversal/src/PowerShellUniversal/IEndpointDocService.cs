/*
 * Handles an endpoint documentation HTTP request, reporting its outcome as a bool.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace PowerShellUniversal
{
    public interface IEndpointDocService
    {
        Task<bool> Handle(HttpContext context);
    }
}
