using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Bundles the credentials, a Script string and request data. The three lists start empty.
    /// </summary>
    [DataContract]
    public class AuthenticateRequest
    {
        [DataMember(Order = 1)]
        public string UserName { get; set; }

        [DataMember(Order = 2)]
        public string Password { get; set; }

        [DataMember(Order = 3)]
        public string Script { get; set; }

        /// <summary>
        /// These are Variable items, not KeyValue, so each one carries Name, Value, Vault and
        /// Secret.
        /// </summary>
        [DataMember(Order = 4)]
        public List<Variable> Variables { get; set; } = new List<Variable>();

        [DataMember(Order = 5)]
        public List<KeyValue> Headers { get; set; } = new List<KeyValue>();

        [DataMember(Order = 6)]
        public List<KeyValue> Cookies { get; set; } = new List<KeyValue>();
    }
}
