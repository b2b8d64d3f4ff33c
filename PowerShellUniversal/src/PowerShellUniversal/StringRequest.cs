using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Wraps a string, which a contract operation cannot take or return bare.
    /// </summary>
    [DataContract]
    public class StringRequest
    {
        [DataMember(Order = 1)]
        public string Value { get; set; }

        public static implicit operator StringRequest(string value)
        {
            return new StringRequest { Value = value };
        }
    }
}
