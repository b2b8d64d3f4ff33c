/*
 * Three change event kinds numbered 0 to 2; Create is the default.
 */
namespace PowerShellUniversal
{
    public enum SystemEventType
    {
        Create,
        Delete,
        Modify
    }
}
