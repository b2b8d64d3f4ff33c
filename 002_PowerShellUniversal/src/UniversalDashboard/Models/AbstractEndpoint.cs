namespace UniversalDashboard.Models
{
    /// <summary>
    /// A dashboard endpoint that the scheduler and the execution service run.
    /// </summary>
    public abstract class AbstractEndpoint
    {
        public string Name { get; set; }
    }
}
