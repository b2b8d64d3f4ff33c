using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Name and Script are both strings, and Script holds source text.
    /// </summary>
    [DataContract]
    public class RoleScript
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public string Script { get; set; }
    }
}
