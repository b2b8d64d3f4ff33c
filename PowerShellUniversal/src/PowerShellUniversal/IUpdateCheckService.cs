/*
 * Checks for updates asynchronously and reports the available update and the current version and
 * build.
 */
using System.Threading.Tasks;

namespace PowerShellUniversal
{
    public interface IUpdateCheckService
    {
        Task CheckForUpdates();
        string GetCurrentVersion();
        Update GetUpdate();
        string GetCurrentBuildVersion();
    }
}
