namespace AspNetCoreRateLimit
{
    /// <summary>
    /// The type parameter is covariant, so it only appears in output positions.
    /// </summary>
    public interface IRateLimitOptionsService<out T>
    {
        /// <summary>
        /// Value of underlying RateLimitOptions
        /// </summary>
        T CurrentValue { get; }

        /// <summary>
        /// refresh the <see cref="CurrentValue"/> with new configuration values
        /// </summary>
        void Refresh();
    }
}
