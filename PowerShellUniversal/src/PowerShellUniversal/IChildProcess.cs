using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace PowerShellUniversal
{
    /// <summary>
    /// What every agent answers beside its own contract.
    /// </summary>
    [ServiceContract]
    public interface IChildProcess
    {
        ValueTask<List<ChildRunspace>> GetRunspaces();
        ValueTask ResetRunspacePool();
    }
}
