using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Names an EventId within one SessionId and PageId pair.
    /// </summary>
    [DataContract]
    public class DashboardUnregisterEvent
    {
        [DataMember(Order = 1)]
        public string EventId { get; set; }

        [DataMember(Order = 2)]
        public string SessionId { get; set; }

        [DataMember(Order = 3)]
        public string PageId { get; set; }
    }
}
