/*
 * Declares the licensing contract: a Feature enum naming licensable areas, and a service that
 * answers whether a feature or the product is licensed, adds and removes License records by id,
 * and reports per-product status.
 */
using System.Collections.Generic;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces
{
    public enum Feature
    {
        Api,
        Automation,
        Dashboard
    }

    public interface ILicenseService
    {
        bool IsLicensedFeature(Feature feature);
        bool IsLicensed();
        bool IsDeveloperLicense() ;
        void Remove(long id);
        License Add(License license);
        IEnumerable<License> Get();
        string GetDeveloperLicense(long id);
        IEnumerable<ProductLicenseStatus> GetLicenseStatuses();
        ProductLicenseStatus GetLicenseStatus(string productName);
        string UniversalDashboard { get; }
        string UniversalAutomation { get; }
    }
}
