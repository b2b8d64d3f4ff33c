/*
 * Lists installed PowerShell versions, maps a specifier string to an execution environment, and
 * reports whether Windows compatibility is enabled.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PowerShellUniversal;
using UniversalAutomation.Common;

namespace UniversalAutomation
{
    public interface IPowerShellResolver
    {
        IEnumerable<PowerShellVersion> GetInstalledVersions();
        ExecutionEnvironment GetPowerShellVersion(string specifier);


        bool WindowsCompatEnabled();
    }
}
