using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Success defaults to false, so a response built without setting it reads as a failure.
    /// </summary>
    [DataContract]
    public class AuthenticateResponse
    {
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public string ErrorMessage { get; set; }

        [DataMember(Order = 3)]
        public string InternalErrorMessage { get; set; }

        [DataMember(Order = 4)]
        public string UserName { get; set; }

        [DataMember(Order = 5)]
        public string Claims { get; set; }
    }
}
