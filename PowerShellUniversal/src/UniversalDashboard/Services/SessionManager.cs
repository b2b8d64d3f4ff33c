using System;
using System.Collections.Concurrent;
using Security;
using UniversalDashboard.Models;

namespace UniversalDashboard.Services
{
    public class SessionManager
    {
        public ConcurrentDictionary<string, DashboardSession> Sessions { get; } = new ConcurrentDictionary<string, DashboardSession>();

        /// <summary>
        /// Starts the session, or touches it when it exists, and opens the page in it.
        /// </summary>
        public void StartSession(string sessionId, string pageId, ClaimsPrincipal claimsPrincipal, string appToken, string apiUrl)
        {
            // GetOrAdd keeps an existing session and its pages. Only the principal and the touch
            // time are replaced.
            var session = Sessions.GetOrAdd(sessionId, id => new DashboardSession { Id = id });
            session.ClaimsPrincipal = claimsPrincipal;
            session.LastTouched = DateTime.UtcNow;
            // ConcurrentDictionary rejects null keys, so a null page id shares an entry with an
            // empty one.
            session.Pages.GetOrAdd(pageId ?? string.Empty, id => new SessionPage());
        }

        public bool SessionExists(string sessionId)
        {
            return sessionId != null && Sessions.ContainsKey(sessionId);
        }

        public DashboardSession GetSession(string sessionId)
        {
            // This throws KeyNotFoundException for an unknown id, so check SessionExists first.
            return Sessions[sessionId];
        }
    }
}
