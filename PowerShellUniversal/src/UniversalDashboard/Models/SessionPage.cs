using System.Collections.Concurrent;

namespace UniversalDashboard.Models
{
    /// <summary>
    /// A page open in a session: its connection and the endpoints registered for it.
    /// </summary>
    public class SessionPage
    {
        public string ConnectionId { get; set; }
        public ConcurrentDictionary<string, AbstractEndpoint> Endpoints { get; } = new ConcurrentDictionary<string, AbstractEndpoint>();
    }
}
