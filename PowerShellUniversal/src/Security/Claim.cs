using System.Runtime.Serialization;

namespace Security
{
    [DataContract]
    public class Claim
    {
        /// <summary>
        /// Order fixes each member's place in the serialized form, so keep these numbers stable.
        /// </summary>
        [DataMember(Order = 1)]
        public string Type { get; set; }

        [DataMember(Order = 2)]
        public string Value { get; set; }
    }
}
