/*
 * Hooks into ASP.NET Core startup. It registers Hangfire, a database by connection string, and
 * authentication on the service collection, then configures the application pipeline. It also
 * reports authentication status from configuration. In ASP.NET Core, service registration has to
 * happen before the app is built, and Configure runs on the built app after that.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PowerShellUniversal;

namespace UniversalAutomation.Common
{
    public interface ISystemPluginService
    {
        void ConfigureHangfire(IServiceCollection serviceCollection, IConfiguration configuration);
        void AddDatabase(IServiceCollection serviceCollection, string connectionString);
        void Configure(IApplicationBuilder app);
        AuthenticationStatus GetAuthenticationStatus(IConfiguration configuration);
        void AddAuthentication(AuthenticationBuilder builder, IConfiguration configuration, IServiceCollection services);
    }
}
