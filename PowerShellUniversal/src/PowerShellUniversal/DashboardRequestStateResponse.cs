using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// RequestId and State are plain strings, and State is not constrained to any enum.
    /// </summary>
    [DataContract]
    public class DashboardRequestStateResponse
    {
        [DataMember(Order = 1)]
        public string RequestId { get; set; }

        [DataMember(Order = 2)]
        public string State { get; set; }
    }
}
