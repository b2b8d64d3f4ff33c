/*
 * Response outcomes with fixed values; Success is zero and so the default.
 */
namespace PowerShellUniversal
{
    public enum ResponseType
    {
        Success = 0,
        NotFound = 1,
        NotAuthorized = 2,
        BadRequest = 3
    }
}
