using System.Runtime.Serialization;
using Security;

namespace PowerShellUniversal
{
    /// <summary>
    /// AppToken is a string here, not the AppToken model type. ClaimsPrincipal is the typed form.
    /// </summary>
    [DataContract]
    public class DashboardInfo
    {
        [DataMember(Order = 1)]
        public string SessionId { get; set; }

        [DataMember(Order = 2)]
        public string PageId { get; set; }

        [DataMember(Order = 3)]
        public ClaimsPrincipal ClaimsPrincipal { get; set; }

        [DataMember(Order = 4)]
        public string AppToken { get; set; }

        [DataMember(Order = 5)]
        public string ApiUrl { get; set; }
    }
}
