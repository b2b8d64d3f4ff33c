using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    [DataContract]
    public class LongRequest
    {
        [DataMember(Order = 1)]
        public long Value { get; set; }
    }
}
