/*
 * Declares the notifications the server pushes about license, stats, updates, the job lifecycle,
 * job output and logs, tags, connections and configuration errors.
 */
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces {
    public interface INotificationService {
        Task LicenseChanged();
        Task StatsChanged();
        Task UpdateAvailable();
        Task JobStarted(Job job);
        /// <summary>
        /// Canceled and canceling notices take a job string rather than a Job object.
        /// </summary>
        Task JobCanceled(string job);
        Task JobFailed(Job job);
        Task JobCompleted(Job job);
        Task JobCanceling(string job);
        /// <summary>
        /// Unlike most members, JobWaitingOnFeedback, JobRunning and JobProgress return void, so
        /// callers get no task to await for their delivery.
        /// </summary>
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
