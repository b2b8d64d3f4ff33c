/*
 * Declares dashboard control: starting and stopping without arguments or for one Dashboard,
 * asynchronous restart and refresh, and lookup of a Dashboard or its IDashboardProxy by id.
 */
using PowerShellUniversal;

namespace UniversalDashboard.Interfaces {
    public interface IDashboardManager {
        void Start();

        void Stop();

        IDashboardProxy GetDashboardProxy(long id);

        void Start(Dashboard dashboard);

        void Stop(Dashboard dashboard);

        System.Threading.Tasks.Task Restart(Dashboard dashboard);
        
        Dashboard GetDashboard(long id);

        System.Threading.Tasks.Task Refresh(Dashboard dashboard);
    }
}
