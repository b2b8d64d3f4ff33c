/*
 * Service contract for a job agent, covering agent info, logs, errors, host output and progress.
 * RequestFeedback is its only call returning a value.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace PowerShellUniversal
{
    [ServiceContract]
    public interface IJobAgent
    {
        ValueTask SetAgentInformation(AgentInformation agentInformation);
        ValueTask Log(AgentLogMessage logMessage);
        ValueTask WriteError(JobError jobError);
        ValueTask Write(JobWriteHost writeHost);
        ValueTask ReportProgress(JobProgress progress);
        ValueTask<JobFeedbackResponse> RequestFeedback(JobFeedbackRequest request);
    }
}
