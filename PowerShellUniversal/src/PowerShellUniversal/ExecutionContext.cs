using System.Collections.Generic;
using Security;

namespace PowerShellUniversal
{
    /// <summary>
    /// What a dashboard endpoint runs with: its variables, uploads, request values, session and user.
    /// </summary>
    public class ExecutionContext
    {
        /// <summary>
        /// These dictionaries are get-only, so each is created once per context and filled in
        /// place, never replaced.
        /// </summary>
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>();
        public Dictionary<string, Upload> Files { get; } = new Dictionary<string, Upload>();
        /// <summary>
        /// The default comparer is case-sensitive, so "Accept" and "accept" are two different keys.
        /// </summary>
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> Query { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> Cookies { get; } = new Dictionary<string, string>();
        public string SessionId { get; set; }
        public string PageId { get; set; }
        /// <summary>
        /// Roles and ClaimsPrincipal stay null until something assigns them.
        /// </summary>
        public string[] Roles { get; set; }
        public ClaimsPrincipal ClaimsPrincipal { get; set; }
    }
}
