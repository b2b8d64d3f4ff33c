/*
 * Loads the modules for a given execution environment.
 */
using UniversalAutomation;

namespace PowerShellUniversal
{
    public interface IModuleLoadService
    {
        void LoadModules(ExecutionEnvironment environment);
    }
}
