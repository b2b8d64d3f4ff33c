using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Scripts starts empty. Each RoleScript pairs a Name with a Script string.
    /// </summary>
    [DataContract]
    public class AuthorizationRequest
    {
        [DataMember(Order = 1)]
        public string ClaimsPrincipal { get; set; }

        [DataMember(Order = 2)]
        public List<RoleScript> Scripts { get; set; } = new List<RoleScript>();

        [DataMember(Order = 3)]
        public string UserInfo { get; set; }
    }
}
