namespace PowerShellUniversal
{
    /// <summary>
    /// Values count up from 0, so an unset level reads as Information. The numbers do not follow
    /// severity: Verbose is 3 and Error is 2, so never compare levels with &lt; or &gt;.
    /// </summary>
    public enum AgentLogLevel
    {
        Information,
        Warning,
        Error,
        Verbose,
        Debug
    }
}
