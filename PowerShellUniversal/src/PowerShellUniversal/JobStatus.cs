/*
 * Job states, numbered implicitly from Queued = 0 to Warning = 10. Reordering the members
 * renumbers them.
 */
namespace PowerShellUniversal
{
    public enum JobStatus
    {
        Queued,
        Running,
        Completed,
        Failed,
        WaitingOnFeedback,
        Canceled,
        Canceling,
        Historical,
        Active,
        TimedOut,
        Warning
    }
}
