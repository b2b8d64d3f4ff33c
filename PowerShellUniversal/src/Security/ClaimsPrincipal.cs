using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Security
{
    /// <summary>
    /// The signed-in user as the server sends it: an identity and its claims.
    /// </summary>
    [DataContract]
    public class ClaimsPrincipal
    {
        [DataMember(Order = 1)]
        public ClaimsIdentity Identity { get; set; }

        [DataMember(Order = 2)]
        public List<Claim> Claims { get; set; } = new List<Claim>();
    }
}
