/*
 * Plugin description: name, version, description and the features it contributes.
 */
using System.Collections.Generic;
using UniversalAutomation;

namespace PowerShellUniversal
{
    public interface IPlugin
    {
        string Name { get; }
        string Version { get; }
        string Description { get; }
        IEnumerable<IFeature> Features { get; }
    }

    /// <summary>
    /// ConfigureServices receives the service collection and Configure the app builder. In ASP.NET
    /// Core, services are registered before the pipeline is built.
    /// </summary>
    public interface IWebServerFeature : IFeature
    {
        void ConfigureServices(Microsoft.Extensions.DependencyInjection.IServiceCollection serviceCollection, Microsoft.Extensions.Configuration.IConfiguration configuration);
        void Configure(Microsoft.AspNetCore.Builder.IApplicationBuilder app);
    }
}
