/*
 * Four terminal states numbered 0 to 3 in order; Connecting is the default.
 */
namespace PowerShellUniversal
{
    public enum TerminalStatus
    {
        Connecting,
        Connected,
        Idle,
        Terminated
    }
}
