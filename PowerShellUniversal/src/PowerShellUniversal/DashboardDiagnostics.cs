using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// The type gives Memory no unit. Endpoints and Sessions start as empty lists.
    /// </summary>
    [DataContract]
    public class DashboardDiagnostics
    {
        [DataMember(Order = 1)]
        public List<DashboardEndpoint> Endpoints { get; set; } = new List<DashboardEndpoint>();

        [DataMember(Order = 2)]
        public List<Session> Sessions { get; set; } = new List<Session>();

        [DataMember(Order = 3)]
        public long Memory { get; set; }
    }
}
