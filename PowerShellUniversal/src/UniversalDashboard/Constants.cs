namespace UniversalDashboard
{
    public static class Constants
    {
        /// <summary>
        /// The variable under which dashboard scripts reach the EndpointService.
        /// </summary>
        public const string EndpointService = "EndpointService";
    }
}
