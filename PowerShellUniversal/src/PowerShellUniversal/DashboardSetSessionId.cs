using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Links a ConnectionId to a SessionId and a PageId, all three strings.
    /// </summary>
    [DataContract]
    public class DashboardSetSessionId
    {
        [DataMember(Order = 1)]
        public string SessionId { get; set; }

        [DataMember(Order = 2)]
        public string PageId { get; set; }

        [DataMember(Order = 3)]
        public string ConnectionId { get; set; }
    }
}
