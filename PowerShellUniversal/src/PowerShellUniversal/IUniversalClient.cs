/*
 * Declares the contract a client uses to talk to the server: component sync in async and blocking
 * forms, cache items, script lookup and invocation, job retry, per-environment module sets, remote
 * commands and debugger exchanges, on top of the members inherited from IConfigurationService.
 */
using System.Collections.Concurrent;
using System.Diagnostics.Contracts;
using System.Net.Security;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using NodaTime;
using PowerShellUniversal.Universal.Hubs;
using UniversalDashboard.Cloning;
using UniversalDashboard.Interfaces;
using UniversalDashboard.Models;
using ILogger = UniversalDashboard.Interfaces.ILogger;


namespace PowerShellUniversal
{
    /// <summary>
    /// Interface for my client
    /// </summary>
    public interface IUniversalClient : IConfigurationService
    {
        Task SyncComponentAsync(string id);
        void SyncComponent(string id);
        
        void SetCacheItem(CacheItem item);
        void SetClientPort(long processId, int port, int clientType);
        CacheItem GetCacheItem(string id);
        RequestResult<long> InvokeScript(JobContext jobContext);
        /// <summary>
        /// Scripts can be fetched by numeric id or by name, and both overloads take a roles array
        /// with the key.
        /// </summary>
        RequestResult<Script> GetScript(long id, string[] roles);
        RequestResult<Script> GetScript(string name, string[] roles);

        void SetModules(string environment, Module[] modules);
        RequestResult<long> RetryJob(Job job);

        Task<RemoteCommandResponse> RemoteCommand(RemoteCommandRequest request);
        /// <summary>
        /// The breakpoint is identified by both process id and runspace id, and the returned task
        /// yields the DebugAction.
        /// </summary>
        Task<DebugAction> BreakpointHitAsync(int processId, int runspaceId);
        Task SetDebugResultAsync(DebugResult result);
    }
}
