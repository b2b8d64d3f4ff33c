using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Data travels as a single string, so any structure inside it is not typed here.
    /// </summary>
    [DataContract]
    public class DashboardWebsocketMessage
    {
        [DataMember(Order = 1)]
        public string ConnectionId { get; set; }

        [DataMember(Order = 2)]
        public string Method { get; set; }

        [DataMember(Order = 3)]
        public string Data { get; set; }
    }
}
