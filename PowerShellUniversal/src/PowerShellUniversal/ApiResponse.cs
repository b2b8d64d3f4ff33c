using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    [DataContract]
    public class ApiResponse
    {
        /// <summary>
        /// An unset StatusCode stays 0, which is outside the HTTP range of 100 to 599.
        /// </summary>
        [DataMember(Order = 1)]
        public int StatusCode { get; set; }

        [DataMember(Order = 2)]
        public string Body { get; set; }

        [DataMember(Order = 3)]
        public string ContentType { get; set; }
    }
}
