using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Sends one Command string. TerminalCommandResponse returns one string.
    /// </summary>
    [DataContract]
    public class TerminalCommandRequest
    {
        [DataMember(Order = 1)]
        public string Command { get; set; }
    }
}
