/*
 * Maps a specifier string to a sequence of variables.
 */
using PowerShellUniversal;
using System.Collections.Generic;

namespace UniversalAutomation
{
    public interface IVariableResolver
    {
        IEnumerable<Variable> GetVariables(string specifier);
    }
}
