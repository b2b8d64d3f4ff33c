using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Id is a string key. Endpoints and Pages start as empty lists.
    /// </summary>
    [DataContract]
    public class Session
    {
        [DataMember(Order = 1)]
        public string Id { get; set; }

        [DataMember(Order = 2)]
        public string UserName { get; set; }

        /// <summary>
        /// This DateTime is non-nullable, so an unset LastTouched is DateTime.MinValue, and the
        /// type does not fix its Kind.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime LastTouched { get; set; }

        [DataMember(Order = 4)]
        public List<DashboardEndpoint> Endpoints { get; set; } = new List<DashboardEndpoint>();

        [DataMember(Order = 5)]
        public List<string> Pages { get; set; } = new List<string>();
    }
}
