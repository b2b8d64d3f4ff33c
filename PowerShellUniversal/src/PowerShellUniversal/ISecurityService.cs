/*
 * Service contract for a security child process: it takes an environment, then authenticates and
 * authorizes requests.
 */
using System.Threading.Tasks;
using System.ServiceModel;
using UniversalAutomation;

namespace PowerShellUniversal
{
    [ServiceContract]
    public interface ISecurityService : IChildProcess
    {
        ValueTask SetEnvironment(EnvironmentConfig environment);
        ValueTask<AuthenticateResponse> AuthenticateAsync(AuthenticateRequest authenticateRequest);
        ValueTask<AuthorizationResponse> AuthorizeAsync(AuthorizationRequest authorizationRequest);
    }
}
