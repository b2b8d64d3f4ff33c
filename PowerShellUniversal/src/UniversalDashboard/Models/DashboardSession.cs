using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Security;

namespace UniversalDashboard.Models
{
    /// <summary>
    /// A user's session with the dashboard and the pages it has open.
    /// </summary>
    public class DashboardSession
    {
        public string Id { get; set; }
        public ClaimsPrincipal ClaimsPrincipal { get; set; }
        public DateTime LastTouched { get; set; }
        public ConcurrentDictionary<string, SessionPage> Pages { get; } = new ConcurrentDictionary<string, SessionPage>();

        public IEnumerable<AbstractEndpoint> GetEndpoints()
        {
            return Pages.Values.SelectMany(m => m.Endpoints.Values).ToList();
        }
    }
}
