/*
 * Runs commands on one terminal, returning text output. It is disposable.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using UniversalAutomation;

namespace PowerShellUniversal
{
    public interface ITerminalService : IDisposable
    {
        Task<string> ExecuteCommandAsync(string command);
    }
}
