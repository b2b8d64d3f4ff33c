/*
 * Declares listing installed PowerShell versions and resolving a specifier string to an
 * ExecutionEnvironment.
 */
using PowerShellUniversal;
using System.Collections.Generic;

namespace UniversalAutomation
{
    public interface IPowerShellResolver
    {
        IEnumerable<PowerShellVersion> GetInstalledVersions();
        ExecutionEnvironment GetPowerShellVersion(string specifier);
    }
}
