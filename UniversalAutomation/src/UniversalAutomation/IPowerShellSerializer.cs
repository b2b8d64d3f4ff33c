/*
 * Converts a collection of T to a PowerShell script string and back. Deserialization is given the
 * database and configuration service.
 */
using PowerShellUniversal;
using System.Collections.Generic;

namespace UniversalAutomation
{
    public interface IPowerShellSerializer<T>
    {
        string Serialize(IEnumerable<T> model);
        IEnumerable<T> Deserialize(string script, IDatabase database, IConfigurationService configurationService);
    }
}
