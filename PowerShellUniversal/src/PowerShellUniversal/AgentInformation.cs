using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Members are matched by their Order numbers. Renumbering them breaks data written with the
    /// current layout.
    /// </summary>
    [DataContract]
    public class AgentInformation
    {
        [DataMember(Order = 1)]
        public int Port { get; set; }

        [DataMember(Order = 2)]
        public long ProcessId { get; set; }

        [DataMember(Order = 3)]
        public AgentType AgentType { get; set; }
    }
}
