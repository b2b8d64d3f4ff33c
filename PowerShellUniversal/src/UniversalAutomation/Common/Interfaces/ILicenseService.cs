/*
 * Checks licensing overall, per feature, or for a developer license. It also adds and lists
 * licenses asynchronously, removes one by long id, and returns a developer license string by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces
{
    public interface ILicenseService
    {
        bool IsLicensedFeature(Feature feature);
        bool IsLicensed();
        bool IsDeveloperLicense();
        void Remove(long id);
        Task<License> Add(License license);
        Task<IEnumerable<License>> Get();
        string GetDeveloperLicense(long id);
        string UniversalDashboard { get; }
        string UniversalAutomation { get;  }
    }

}
