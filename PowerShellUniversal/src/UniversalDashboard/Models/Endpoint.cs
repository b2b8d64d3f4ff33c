namespace UniversalDashboard.Models
{
    /// <summary>
    /// This type adds no members of its own; everything it holds comes from AbstractEndpoint.
    /// </summary>
    public class Endpoint : AbstractEndpoint
    {
    }
}
