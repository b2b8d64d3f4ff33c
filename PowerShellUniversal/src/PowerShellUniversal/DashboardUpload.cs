using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Name is stored beside the Upload, which has its own Name member.
    /// </summary>
    [DataContract]
    public class DashboardUpload
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public Upload Value { get; set; }
    }
}
