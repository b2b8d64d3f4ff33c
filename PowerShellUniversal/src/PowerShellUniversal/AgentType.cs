namespace PowerShellUniversal
{
    /// <summary>
    /// Security is 0, so an unset AgentType takes that value.
    /// </summary>
    public enum AgentType
    {
        Security,
        Dashboard,
        Terminal,
        Api
    }
}
