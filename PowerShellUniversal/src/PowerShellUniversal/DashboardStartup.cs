using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// The bools default to false, so the startup log and interactive host stay enabled unless they
    /// are set.
    /// </summary>
    [DataContract]
    public class DashboardStartup
    {
        [DataMember(Order = 1)]
        public EnvironmentConfig Environment { get; set; }

        [DataMember(Order = 2)]
        public string DashboardName { get; set; }

        [DataMember(Order = 3)]
        public string DefaultTheme { get; set; }

        [DataMember(Order = 4)]
        public bool DisableStartupLog { get; set; }

        [DataMember(Order = 5)]
        public bool DisableInteractiveHost { get; set; }

        [DataMember(Order = 6)]
        public bool Debug { get; set; }

        /// <summary>
        /// Timeout stays 0 when unset, and the type gives it no unit.
        /// </summary>
        [DataMember(Order = 7)]
        public int Timeout { get; set; }
    }
}
