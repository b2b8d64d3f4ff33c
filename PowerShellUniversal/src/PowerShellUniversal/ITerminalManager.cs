/*
 * Manages terminal instances per identity: start, stop and idle them, and run commands that return
 * text output.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using UniversalAutomation;

namespace PowerShellUniversal
{
    public interface ITerminalManager
    {
        TerminalInstance Start(Terminal terminal, Identity identity);
        void Stop(TerminalInstance terminalInstance);
        void Idle(TerminalInstance instance);
        Task<string> ExecuteCommandAsync(TerminalInstance instance, string command);
    }
}
