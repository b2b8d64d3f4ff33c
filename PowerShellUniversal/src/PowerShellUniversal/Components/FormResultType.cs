/*
 * Defines four form result kinds, with None as the zero default.
 */
namespace PowerShellUniversal.Components
{
    public enum FormResultType
    {
        None,
        Text,
        Table,
        Chart
    }
}
