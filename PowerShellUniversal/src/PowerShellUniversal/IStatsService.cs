/*
 * Collects usage stats. TrackEndpoint returns the EndpointProfile that EndTrackEndpoint later
 * takes, and dashboard connections are counted up and down.
 */
namespace PowerShellUniversal
{
    public interface IStatsService
    {
        void Initialize();
        EndpointProfile TrackEndpoint(Endpoint endpoint);
        void EndTrackEndpoint(EndpointProfile endpoint);
        void IncrementDashboardConnection(Dashboard dashboard);
        void DecrementDashboardConnection(Dashboard dashboard);
    }
}
