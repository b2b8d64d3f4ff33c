namespace AspNetCoreRateLimit
{
    /// <summary>
    /// Interface for RateLimitOptions
    /// </summary>
    public interface IRateLimitOptions
    {
        /// <summary>
        /// refresh the current options with new configuration values 
        /// </summary>
        void Refresh();
    }
}
