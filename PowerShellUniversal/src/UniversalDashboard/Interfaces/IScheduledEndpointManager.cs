/*
 * Sets a schedule for an endpoint and removes a schedule by string id.
 */
using System.Threading.Tasks;
using UniversalDashboard.Models;
using PowerShellUniversal;

namespace UniversalDashboard.Interfaces
{
    public interface IScheduledEndpointManager
    {
        Task RemoveSchedule(string id);
        Task SetEndpointSchedule(AbstractEndpoint endpoint);
    }
}
