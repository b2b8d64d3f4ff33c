/*
 * Declares a handle to one dashboard, identified by Id, that tracks connection ids, runs start,
 * refresh and stop, and forwards session, event, state, asset and diagnostics requests
 * asynchronously.
 */
using PowerShellUniversal;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Security.Claims;
using System.Collections;

namespace UniversalDashboard.Interfaces {
    public interface IDashboardProxy {
        List<string> ConnectionIds { get; }
        long Id { get; set; }
        void Start(Dashboard fileName);
        void Refresh(Dashboard fileName);
        void Stop();
        /// <summary>
        /// Returns the dashboard as a Hashtable for one session, given the caller's roles, app
        /// token and claims principal.
        /// </summary>
        Task<Hashtable> GetDashboard(Guid sessionId, string[] roles, string appToken, ClaimsPrincipal claimsPrincipal);
        Task<ExecutionResult> ExecuteAsync(ExecutionContext context);
        Task UnregisterEvent(string connectionId, string endpointId);
        Task SetSessionId(string connectionId, string sessionId);
        Task DisconnectSession(string connectionId);
        Task RequestStateResponse(string requestId, string state);
        Task<string> FindAsset(string asset);
        Task<bool> SessionExists(string sessionId);
        Task<DashboardDiagnostics> GetDiagnosticsAsync();
    }
}
