/*
 * Sort direction whose zero default is Descending, not Ascending.
 */
namespace PowerShellUniversal
{
    public enum OrderDirection
    {
        Descending = 0,
        Ascending = 1
    }
}
