/*
 * Looks up one configuration value, keyed by ConfigurationSetting, returned as a string.
 */
namespace PowerShellUniversal
{
    public interface IConfigurationService
    {
        string GetSetting(ConfigurationSetting setting);
    }
}
