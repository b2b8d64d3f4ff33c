using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Binds a ScriptBlock string to a string Id within one SessionId and PageId.
    /// </summary>
    [DataContract]
    public class RegisterEndpoint
    {
        [DataMember(Order = 1)]
        public string Id { get; set; }

        [DataMember(Order = 2)]
        public string ScriptBlock { get; set; }

        [DataMember(Order = 3)]
        public string SessionId { get; set; }

        [DataMember(Order = 4)]
        public string PageId { get; set; }
    }
}
