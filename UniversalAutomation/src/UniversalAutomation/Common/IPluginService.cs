/*
 * Declares the hooks a plugin supplies during host setup: service registration for Hangfire and a
 * database, middleware on the application builder, and authentication setup and status read from
 * configuration.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using PowerShellUniversal;

namespace UniversalAutomation.Common
{
    public interface IPluginService
    {
        void ConfigureHangfire(IServiceCollection serviceCollection, IConfiguration configuration);
        void AddDatabase(IServiceCollection serviceCollection, string connectionString);
        void Configure(IApplicationBuilder app);
        AuthenticationStatus GetAuthenticationStatus(IConfiguration configuration);
        void AddAuthentication(AuthenticationBuilder builder, IConfiguration configuration, IServiceCollection services);
    }
}
