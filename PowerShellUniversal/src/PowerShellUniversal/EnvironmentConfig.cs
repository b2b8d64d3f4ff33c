using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// Environment nests a full ExecutionEnvironment. PSModulePath starts as an empty list.
    /// </summary>
    [DataContract]
    public class EnvironmentConfig
    {
        [DataMember(Order = 1)]
        public ExecutionEnvironment Environment { get; set; }

        [DataMember(Order = 2)]
        public string StartupScript { get; set; }

        [DataMember(Order = 3)]
        public string Module { get; set; }

        [DataMember(Order = 4)]
        public string Command { get; set; }

        /// <summary>
        /// Entries are kept as separate list items rather than joined into one path string.
        /// </summary>
        [DataMember(Order = 5)]
        public List<string> PSModulePath { get; set; } = new List<string>();
    }
}
