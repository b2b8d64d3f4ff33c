using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    [DataContract]
    public class JobIdRequest
    {
        [DataMember(Order = 1)]
        public long JobId { get; set; }
    }
}
