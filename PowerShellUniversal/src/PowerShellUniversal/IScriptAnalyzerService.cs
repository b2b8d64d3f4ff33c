/*
 * Checks script analyzer availability and format-on-save, and formats script text.
 */
using System.Management.Automation;

namespace PowerShellUniversal
{
    public interface IScriptAnalyzerService
    {
        bool IsFormatOnSaveEnabled();
        bool IsInstalled();
        string Format(string text);
    }
}
