using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Carries one API call. The four KeyValue lists start empty rather than null.
    /// </summary>
    [DataContract]
    public class ApiRequest
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        /// <summary>
        /// Because these are KeyValue lists, duplicate keys and their order are kept, which a
        /// dictionary would not allow.
        /// </summary>
        [DataMember(Order = 2)]
        public List<KeyValue> Parameters { get; set; } = new List<KeyValue>();

        [DataMember(Order = 3)]
        public List<KeyValue> Variables { get; set; } = new List<KeyValue>();

        [DataMember(Order = 4)]
        public List<KeyValue> Headers { get; set; } = new List<KeyValue>();

        [DataMember(Order = 5)]
        public List<KeyValue> Cookies { get; set; } = new List<KeyValue>();

        /// <summary>
        /// This is a plain string here, not the ClaimsPrincipal type that the dashboard requests
        /// use.
        /// </summary>
        [DataMember(Order = 6)]
        public string ClaimsPrincipal { get; set; }

        [DataMember(Order = 7)]
        public string Data { get; set; }

        [DataMember(Order = 8)]
        public string Url { get; set; }

        [DataMember(Order = 9)]
        public string Method { get; set; }

        [DataMember(Order = 10)]
        public int ErrorAction { get; set; }
    }
}
