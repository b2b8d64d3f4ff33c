using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// NonTerminatingErrors starts empty and is separate from ExtendedErrorMessage.
    /// </summary>
    [DataContract]
    public class DashboardExecuteEndpointResponse
    {
        [DataMember(Order = 1)]
        public string Data { get; set; }

        /// <summary>
        /// Success is 0, so a response whose Type is never set looks successful.
        /// </summary>
        [DataMember(Order = 2)]
        public ExecutionResultType Type { get; set; }

        [DataMember(Order = 3)]
        public string ExtendedErrorMessage { get; set; }

        [DataMember(Order = 4)]
        public List<string> NonTerminatingErrors { get; set; } = new List<string>();
    }
}
