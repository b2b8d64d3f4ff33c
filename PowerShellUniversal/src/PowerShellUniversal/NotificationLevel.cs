/*
 * Gives notification levels explicit values, rising from Information at 0 to Error at 2.
 */
namespace PowerShellUniversal
{
    public enum NotificationLevel
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }
}
