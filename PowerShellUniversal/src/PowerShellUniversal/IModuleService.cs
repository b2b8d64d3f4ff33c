/*
 * Module management: it lists repositories, searches for modules, saves a module by name and
 * version, and discovers modules. Discovery runs for one environment, or with no argument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PowerShellUniversal
{
    public interface IModuleService
    {
        IEnumerable<string> GetRepositories();
        Task<IEnumerable<Module>> FindPsuModule(string searchText);
        IEnumerable<Module> FindModule(string repository, string searchText, bool prerelease);
        Task SaveModule(string repository, string name, string version, bool prerelease);
        void DiscoverModules(ExecutionEnvironment environment);
        void DiscoverModules();
    }
}
