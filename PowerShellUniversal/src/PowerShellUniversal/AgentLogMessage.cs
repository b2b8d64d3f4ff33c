using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Every text member may be null. Only Level has a usable default, which is Information (0).
    /// </summary>
    [DataContract]
    public class AgentLogMessage
    {
        [DataMember(Order = 1)]
        public AgentLogLevel Level { get; set; }

        [DataMember(Order = 2)]
        public string Message { get; set; }

        [DataMember(Order = 3)]
        public string Source { get; set; }

        [DataMember(Order = 4)]
        public string Resource { get; set; }

        [DataMember(Order = 5)]
        public string Scope { get; set; }

        [DataMember(Order = 6)]
        public string Feature { get; set; }
    }
}
