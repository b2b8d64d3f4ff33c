/*
 * Feature hook that registers Hangfire services into an IServiceCollection using configuration.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace PowerShellUniversal
{
    public interface IHangfireFeature : IFeature
    {
        void ConfigureHangfire(IServiceCollection serviceProvider, IConfiguration configuration);
    }
}
