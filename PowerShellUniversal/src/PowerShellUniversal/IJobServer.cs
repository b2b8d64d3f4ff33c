/*
 * Service contract for a job child process. CancelJob takes no job argument, acting on the server
 * it is called on.
 */
using System.Threading.Tasks;
using System.ServiceModel;

namespace PowerShellUniversal
{
    [ServiceContract]
    public interface IJobServer : IChildProcess
    {
        ValueTask<ExecuteScriptResponse> ExecuteScript(ExecuteScriptRequest request);
        ValueTask CancelJob();
        ValueTask ShutdownServer();
    }
}
