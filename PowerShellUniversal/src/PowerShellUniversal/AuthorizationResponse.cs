using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// ValidRoles is an empty list rather than null when no role is added.
    /// </summary>
    [DataContract]
    public class AuthorizationResponse
    {
        [DataMember(Order = 1)]
        public List<string> ValidRoles { get; set; } = new List<string>();

        [DataMember(Order = 2)]
        public string InternalErrorMessage { get; set; }
    }
}
