/*
 * A single argument-free event callback, not marked as a ServiceContract.
 */
using System.Threading.Tasks;
using System.ServiceModel;

namespace PowerShellUniversal
{
    public interface IDashboardEditor
    {
        ValueTask OnEvent();
    }
}
