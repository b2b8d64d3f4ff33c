using System.Collections.Generic;
using System.Runtime.Serialization;
using Security;

namespace PowerShellUniversal
{
    /// <summary>
    /// Holds everything one endpoint call needs. All six lists start empty, so they are not null
    /// after construction.
    /// </summary>
    [DataContract]
    public class DashboardExecuteEndpointRequest
    {
        [DataMember(Order = 1)]
        public string EndpointId { get; set; }

        [DataMember(Order = 2)]
        public string Content { get; set; }

        [DataMember(Order = 3)]
        public string UserName { get; set; }

        [DataMember(Order = 4)]
        public string Location { get; set; }

        /// <summary>
        /// Typed as ClaimsPrincipal, whereas ApiRequest's member of the same name is a string.
        /// </summary>
        [DataMember(Order = 5)]
        public ClaimsPrincipal ClaimsPrincipal { get; set; }

        [DataMember(Order = 6)]
        public string SessionId { get; set; }

        [DataMember(Order = 7)]
        public string PageId { get; set; }

        /// <summary>
        /// Roles travel as a list here, but ExecutionContext holds them as a string array.
        /// </summary>
        [DataMember(Order = 8)]
        public List<string> Roles { get; set; } = new List<string>();

        [DataMember(Order = 9)]
        public List<DashboardUpload> Uploads { get; set; } = new List<DashboardUpload>();

        /// <summary>
        /// Variables, Headers, Query and Cookies are KeyValue lists, so a key may repeat.
        /// ExecutionContext keeps these in dictionaries, where the same key cannot appear twice.
        /// </summary>
        [DataMember(Order = 10)]
        public List<KeyValue> Variables { get; set; } = new List<KeyValue>();

        [DataMember(Order = 11)]
        public List<KeyValue> Headers { get; set; } = new List<KeyValue>();

        [DataMember(Order = 12)]
        public List<KeyValue> Query { get; set; } = new List<KeyValue>();

        [DataMember(Order = 13)]
        public List<KeyValue> Cookies { get; set; } = new List<KeyValue>();
    }
}
