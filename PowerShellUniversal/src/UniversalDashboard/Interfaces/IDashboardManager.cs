/*
 * Starts and stops all dashboards or a single one, restarts and refreshes one asynchronously, and
 * looks up a dashboard or its proxy by long id. It also resets runspace pools and writes a theme
 * for a dashboard.
 */
using System.Collections.Concurrent;
using System.Management.Automation.Runspaces;
using PowerShellUniversal;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using UniversalDashboard.Models;

namespace UniversalDashboard.Interfaces
{
    public interface IDashboardManager
    {
        void Start();
        void Stop();
        IDashboardProxy GetDashboardProxy(long id);
        void Start(Dashboard dashboard);
        void Stop(Dashboard dashboard);
        Task Restart(Dashboard dashboard);
        Dashboard GetDashboard(long id);
        Task Refresh(Dashboard dashboard);
        Task ResetRunspacePools();
        void WriteTheme(Dashboard dashboard, Theme theme);
    }
}
