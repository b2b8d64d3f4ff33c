/*
 * Pushes notifications about licenses, stats, updates, configuration errors, tags, connections and
 * the job lifecycle. Most members return tasks, but JobWaitingOnFeedback, JobRunning and
 * JobProgress are void, so callers cannot await them. The canceled and canceling events take a job
 * string, while the other job events take the Job itself.
 */
using System.Threading.Tasks;
using PowerShellUniversal;
namespace UniversalAutomation.Common.Interfaces
{
    public interface INotificationService
    {
        Task LicenseChanged();
        Task StatsChanged();
        Task UpdateAvailable();
        Task JobStarted(Job job);
        Task JobCanceled(string job);
        Task JobFailed(Job job);
        Task JobCompleted(Job job);
        Task JobCanceling(string job);
        void JobWaitingOnFeedback(JobFeedback jobFeedback);
        void JobRunning(Job job);
        Task SendJobStreamOutput(string outputToStream);
        Task SendJobPipelineOutput(string pipelineOutput);
        Task SendNotification(Notification notification);
        Task SendJobLog(string jobLog);
        void JobProgress(Job job);
        Task TagDeleted(string tag);
        Task SendConnectionId(string connectionId);
        Task ConfigurationError(string fileName, string message);
    }
}
