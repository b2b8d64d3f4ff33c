/*
 * Job output kinds, numbered implicitly from Information = 0 to Progress = 5.
 */
namespace PowerShellUniversal
{
    public enum JobOutputType
    {
        Information,
        Verbose,
        Debug,
        Warning,
        Error,
        Progress
    }
}
