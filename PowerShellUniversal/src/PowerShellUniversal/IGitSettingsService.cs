/*
 * Supplies the current GitSettings, the same type stored in a database table.
 */
namespace PowerShellUniversal
{
    public interface IGitSettingsService
    {
        GitSettings GetSettings();
    }
}
