using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    [DataContract]
    public class BoolRequest
    {
        [DataMember(Order = 1)]
        public bool Value { get; set; }

        /// <summary>
        /// Lets a bare bool stand in for a BoolRequest. For example, true gives Value = true.
        /// </summary>
        public static implicit operator BoolRequest(bool value)
        {
            return new BoolRequest { Value = value };
        }
    }
}
