using System;
using System.Management.Automation;
using UniversalDashboard.Utilities;

namespace UniversalDashboard.Models
{
    /// <summary>
    /// A dashboard endpoint: a script block, or a static value, that the execution service runs.
    /// One with a SessionId and PageId belongs to that page of that session; one with a Schedule
    /// also runs on its own every Schedule.
    /// </summary>
    public abstract class AbstractEndpoint
    {
        public string Name { get; set; }
        public ScriptBlock ScriptBlock { get; set; }
        public string StaticValue { get; set; }
        public string[] Role { get; set; }
        public string SessionId { get; set; }
        public string PageId { get; set; }
        public TimeSpan? Schedule { get; set; }
        public double AverageExecutionTime { get; set; }
        public MovingAverage MovingAverage { get; } = new MovingAverage(10);
    }
}
