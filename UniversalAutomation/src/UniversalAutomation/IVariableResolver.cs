/*
 * Declares lookup of Variable objects by a specifier string.
 */
using System.Collections.Generic;
using PowerShellUniversal;

namespace UniversalAutomation
{
    public interface IVariableResolver
    {
        IEnumerable<Variable> GetVariables(string specifier);
    }
}
