namespace PowerShellUniversal
{
    /// <summary>
    /// Success is 0, so a default ExecutionResultType reports success.
    /// </summary>
    public enum ExecutionResultType
    {
        Success,
        UnknownEndpoint,
        UnauthorizedEndpoint,
        Error
    }
}
