using System.Runtime.Serialization;

namespace PowerShellUniversal
{
    /// <summary>
    /// When members are unset, every bool is false and MaxRunspaces is 0.
    /// </summary>
    [DataContract]
    public class ExecutionEnvironment : IModel
    {
        [DataMember(Order = 1)]
        public long Id { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Version { get; set; }

        [DataMember(Order = 4)]
        public bool PersistentRunspace { get; set; }

        [DataMember(Order = 5)]
        public bool RunspaceRecycling { get; set; }

        [DataMember(Order = 6)]
        public int MaxRunspaces { get; set; }

        [DataMember(Order = 7)]
        public bool EnableDebugger { get; set; }

        [DataMember(Order = 8)]
        public bool HighPerformanceRunspacePool { get; set; }
    }
}
