using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// FullPath is a string, and Job keeps its own ScriptFullPath string.
    /// </summary>
    [DataContract]
    public class Script : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public string FullPath { get; set; }
    }
}
