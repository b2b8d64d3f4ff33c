/*
 * Pluggable database provider: reports a Singleton flag, builds an IDatabase from services and a
 * connection string, and initializes from configuration.
 */
using System;
using Microsoft.Extensions.Configuration;

namespace PowerShellUniversal
{
    public interface IDatabaseFeature : IFeature
    {
        bool Singleton { get; }
        IDatabase GetDatabase(IServiceProvider serviceProvider, string connectionString);
        void InitializeDatabase(IConfiguration configuration);
    }
}
