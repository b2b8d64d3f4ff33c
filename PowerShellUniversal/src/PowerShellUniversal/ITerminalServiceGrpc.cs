/*
 * Service contract for a terminal process: environment setup, then request-and-response command
 * execution.
 */
using System.Threading.Tasks;
using System.ServiceModel;

namespace PowerShellUniversal
{
    [ServiceContract]
    public interface ITerminalServiceGrpc
    {
        ValueTask SetEnvironment(EnvironmentConfig config);
        ValueTask<TerminalCommandResponse> ExecuteCommandAsync(TerminalCommandRequest request);
    }
}
