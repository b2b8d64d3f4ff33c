using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Output comes back as a single string, so structured results arrive as text.
    /// </summary>
    [DataContract]
    public class TerminalCommandResponse
    {
        [DataMember(Order = 1)]
        public string Response { get; set; }
    }
}
