/*
 * Declares a dashboard child process with a settable long Id. Start, Refresh and Stop drive it
 * synchronously. The other calls are asynchronous and cover page layout, diagnostics, executing
 * and registering endpoints, assets, the title, continuation, and session state. Claims principals
 * use the Security namespace type, per the alias.
 */
using System.Threading.Tasks;
using PowerShellUniversal;
using PowerShellUniversal.Components;
using System;
using System.Collections;
using Microsoft.AspNetCore.Http;
using UniversalDashboard.Models;
using Security;
using ClaimsPrincipal = Security.ClaimsPrincipal;
using System.Security.Principal;

namespace UniversalDashboard.Interfaces
{
    public interface IDashboardProxy : IChildProcess
    {

        /// <summary>
        /// Takes a session Guid, a page id, roles, an app token and a principal, and returns the
        /// layout as a Hashtable.
        /// </summary>
        Task<Hashtable> GetDashboard(Guid sessionId, string pageId, string[] roles, string appToken, ClaimsPrincipal claimsPrincipal);

        ValueTask<DashboardDiagnostics> GetDiagnostics();

        long Id { get; set; }
        void Start(Dashboard fileName);
        void Refresh(Dashboard fileName);
        void Stop();

        ValueTask<DashboardExecuteEndpointResponse> ExecuteEndpoint(DashboardExecuteEndpointRequest request);

        ValueTask RegisterEndpoint(RegisterEndpoint request);

        Task<string> FindAsset(string asset);

        Task RequestSessionState(string requestId, string body);

        Task<bool> SessionExists(string sessionId);

        Task SetSessionId(string connectionId, string sessionId, string pageId);

        Task UnregisterEvent(string sessionId, string pageId, string eventId);

        Task Continue(string id);

        Task<StringRequest> GetTitle();
    }
}
