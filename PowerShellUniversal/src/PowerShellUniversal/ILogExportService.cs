/*
 * Starts a log export for an identity, returning nothing to the caller.
 */
using System.Linq.Expressions;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace PowerShellUniversal
{
    public interface ILogExportService
    {
        void StartExport(Identity identity, LogExportParameters parameters);
    }
}
