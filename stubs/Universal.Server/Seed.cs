using System.Collections.Generic;
using PowerShellUniversal;

namespace Universal.Server
{
    /// <summary>
    /// The seed file of the database mode.
    /// </summary>
    public class Seed
    {
        public List<Job> Jobs { get; set; }
        public List<Script> Scripts { get; set; }
        public List<Notification> Notifications { get; set; }
        public List<Settings> Settings { get; set; }
        public List<ExecutionEnvironment> ExecutionEnvironments { get; set; }
    }
}
