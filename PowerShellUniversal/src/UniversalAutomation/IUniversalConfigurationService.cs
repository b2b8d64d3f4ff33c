/*
 * Reads and writes configuration items and files, and is disposable. Write and remove come in
 * plain object forms and in AndSync forms limited to IModel types; only WriteAndSyncAsync returns
 * a ConfigurationResult. Syncing can cover everything, one root path, or one model type. The
 * service also lists configuration files, reads and writes their content, toggles auto reload,
 * reports changes by file name, runs an initialization script, and queues a module sync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalAutomation
{
    public interface IUniversalConfigurationService : IDisposable
    {
        Task<ConfigurationResult> WriteAndSyncAsync<T>(T item, Identity identity) where T : IModel;
        Task WriteAsync(object item, Identity identity);
        Task SyncAsync(bool initialSync = false);
        Task SyncAsync(string rootPath);
        Task Reset();
        Task SyncAsync<T>() where T : IModel;
        Task RemoveAsync(object item, Identity identity);
        Task RemoveAndSyncAsync<T>(T item, Identity identity) where T : IModel;
        IEnumerable<string> GetConfigurationFiles();
        Task<string> GetConfigurationFileContentAsync(string file);
        Task WriteConfigurationFileAsync(string file, string content);
        void EnableAutoReload();
        void DisableAutoReload();
        Task NotifyChange(string fileName);
        ConfigurationResult GetStatus(string type);
        void RunInitializationScript();
        void QueueModuleSync(Module module);
    }
}
