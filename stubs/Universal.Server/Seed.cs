// Part of the stand-in database plug-in: the seed file of the stand-in server's database mode.
using System.Collections.Generic;
using PowerShellUniversal;

namespace Universal.Server
{
    public class Seed
    {
        public List<Job> Jobs { get; set; }
        public List<Script> Scripts { get; set; }
        public List<Notification> Notifications { get; set; }
        public List<Settings> Settings { get; set; }
        public List<ExecutionEnvironment> ExecutionEnvironments { get; set; }
    }
}
