/*
 * Runs health checks, either on this node alone or across all nodes.
 */
namespace PowerShellUniversal
{
    public interface IHealthCheckService
    {
        void RunChecks();
        void RunChecksOnAllNodes();
    }
}
