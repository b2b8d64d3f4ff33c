using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Declares no members, unlike TerminalCommandRequest, which carries a Command.
    /// </summary>
    [DataContract]
    public class TerminalCommand
    {
    }
}
