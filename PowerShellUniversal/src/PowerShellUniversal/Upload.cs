using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Name, ContentType and FileName are separate strings, and any of them may be null when unset.
    /// </summary>
    [DataContract]
    public class Upload : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string ContentType { get; set; }

        [DataMember(Order = 4)]
        public string FileName { get; set; }
    }
}
