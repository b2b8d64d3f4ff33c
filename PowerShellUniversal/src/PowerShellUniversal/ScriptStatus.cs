/*
 * Four script statuses numbered 0 to 3 in order; Draft is the default.
 */
namespace PowerShellUniversal
{
    public enum ScriptStatus
    {
        Draft,
        Pending_Review,
        Published,
        Disabled
    }
}
