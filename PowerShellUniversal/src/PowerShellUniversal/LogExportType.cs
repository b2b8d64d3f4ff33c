/*
 * Lists three log export formats; Text is zero and so the default.
 */
namespace PowerShellUniversal
{
    public enum LogExportType
    {
        Text,
        Json,
        Csv
    }
}
