using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Id is a string here, unlike the long Id on Endpoint. AverageExecutionTime has no unit in the
    /// type.
    /// </summary>
    [DataContract]
    public class DashboardEndpoint
    {
        [DataMember(Order = 1)]
        public string Id { get; set; }

        [DataMember(Order = 2)]
        public int AverageExecutionTime { get; set; }
    }
}
