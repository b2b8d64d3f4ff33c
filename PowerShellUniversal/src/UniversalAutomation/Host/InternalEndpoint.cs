using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Language;
using PowerShellUniversal;

namespace UniversalAutomation.Host
{
    /// <summary>
    /// An API endpoint with what its script's param block declares, found once by parsing it.
    /// </summary>
    public class InternalEndpoint
    {
        public InternalEndpoint(long id, Endpoint endpoint)
        {
            Script = endpoint.ScriptBlock;
            Timeout = endpoint.Timeout;

            // Parse errors are dropped. A script that fails to parse still gives an AST, and any
            // param block in it is read.
            var ast = Parser.ParseInput(Script, out _, out _);
            // This is null when there is no param block. An empty param() gives an empty list, so
            // HasParamBlock is still true.
            var parameters = ast.ParamBlock?.Parameters.Select(m => m.Name.VariablePath.UserPath).ToList();

            HasParamBlock = parameters != null;
            HasIdentityInParamBlock = HasParameter(parameters, "Identity");
            HasUserInParamBlock = HasParameter(parameters, "Username");
            HasAppTokenInParamBlock = HasParameter(parameters, "AppToken");
        }

        /// <summary>
        /// Names match without case, as PowerShell variable names do. A null list means there is no
        /// param block, so the result is false.
        /// </summary>
        private static bool HasParameter(List<string> parameters, string name)
        {
            return parameters != null && parameters.Any(m => m.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public string Script { get; }
        public int Timeout { get; }
        public bool HasParamBlock { get; }
        public bool HasIdentityInParamBlock { get; }
        public bool HasUserInParamBlock { get; }
        public bool HasAppTokenInParamBlock { get; }
    }
}
