/*
 * Builds an environment configuration from a startup script and an execution environment.
 */
using PowerShellUniversal;

namespace Universal.Server.Services
{
    public interface IEnvironmentService
    {
        EnvironmentConfig GetEnvironmentConfig(string startUpScript, ExecutionEnvironment environment);
    }
}
