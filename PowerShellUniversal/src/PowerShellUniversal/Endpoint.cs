using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Path and ScriptBlock are strings. Timeout stays 0 unless it is set.
    /// </summary>
    [DataContract]
    public class Endpoint : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public string Path { get; set; }

        [DataMember(Order = 3)]
        public string ScriptBlock { get; set; }

        [DataMember(Order = 4)]
        public int Timeout { get; set; }
    }
}
