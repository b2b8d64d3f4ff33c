using System.Collections.Concurrent;
using UniversalDashboard.Interfaces;
using UniversalDashboard.Models;

namespace UniversalDashboard.Services
{
    /// <summary>
    /// The dashboard's endpoints: global ones by name, and those of a session's page.
    /// </summary>
    public class EndpointService
    {
        public ConcurrentDictionary<string, AbstractEndpoint> Endpoints { get; } = new ConcurrentDictionary<string, AbstractEndpoint>();
        public SessionManager SessionManager { get; } = new SessionManager();
        public IScheduledEndpointManager ScheduledEndpointManager { get; set; }

        /// <summary>
        /// Registers the endpoint on the page that its SessionId and PageId name, else globally;
        /// one with a schedule is handed to the scheduler once there is one.
        /// </summary>
        public void Register(AbstractEndpoint endpoint)
        {
            if (endpoint.SessionId != null && SessionManager.SessionExists(endpoint.SessionId))
            {
                var page = SessionManager.GetSession(endpoint.SessionId).Pages.GetOrAdd(endpoint.PageId ?? string.Empty, id => new SessionPage());
                page.Endpoints[endpoint.Name] = endpoint;
            }
            else
            {
                Endpoints[endpoint.Name] = endpoint;
            }

            if (endpoint.Schedule != null)
            {
                ScheduledEndpointManager?.SetEndpointSchedule(endpoint);
            }
        }

        /// <summary>
        /// The endpoint of the session's page first, then the global one.
        /// </summary>
        public AbstractEndpoint Get(string id, string sessionId, string pageId)
        {
            if (id == null)
            {
                return null;
            }

            if (sessionId != null && SessionManager.Sessions.TryGetValue(sessionId, out var session)
                && session.Pages.TryGetValue(pageId ?? string.Empty, out var page)
                && page.Endpoints.TryGetValue(id, out var endpoint))
            {
                return endpoint;
            }

            return Endpoints.TryGetValue(id, out var global) ? global : null;
        }

        public void Unregister(string id, string sessionId, string pageId)
        {
            if (sessionId != null && SessionManager.Sessions.TryGetValue(sessionId, out var session)
                && session.Pages.TryGetValue(pageId ?? string.Empty, out var page)
                && page.Endpoints.TryRemove(id, out _))
            {
                return;
            }

            if (Endpoints.TryRemove(id, out var endpoint) && endpoint.Schedule != null)
            {
                ScheduledEndpointManager?.RemoveSchedule(id);
            }
        }
    }
}
