using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PowerShellUniversal;
using UniversalDashboard.Utilities;

namespace UniversalDashboard.Services
{
    /// <summary>
    /// Sends hub messages to the connections of a session through the server.
    /// </summary>
    public class DashboardHubProxy
    {
        private readonly IDashboardClient _client;
        private readonly SessionManager _sessionManager;
        /// <summary>
        /// Maps a connection id to its session id, and several connections may share one session.
        /// Entries are added or replaced here, never removed.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _connections = new ConcurrentDictionary<string, string>();

        public DashboardHubProxy(IDashboardClient client, SessionManager sessionManager)
        {
            _client = client;
            _sessionManager = sessionManager;
        }

        public void SetConnectionId(string connectionId, string sessionId)
        {
            // The key is the connection, so a connection that reports another session is moved to
            // it.
            _connections[connectionId] = sessionId;
        }

        /// <summary>
        /// Sends the message, its data as JSON, to every connection of the session.
        /// </summary>
        public async Task SendAsync(string sessionId, string method, object data)
        {
            // A null or unknown session sends nothing.
            if (!_sessionManager.SessionExists(sessionId))
            {
                return;
            }

            // The data is serialized once, and the same text goes to every connection.
            var json = JsonConvert.SerializeObject(data, new JsonSerializerSettings { ContractResolver = new CustomContractResolver() });
            // The matches are taken as a snapshot first. Sends run one at a time, so one slow
            // connection delays the rest.
            foreach (var connectionId in _connections.Where(m => m.Value == sessionId).Select(m => m.Key).ToList())
            {
                await _client.SendWebsocket(new DashboardWebsocketMessage { ConnectionId = connectionId, Method = method, Data = json });
            }
        }
    }
}
