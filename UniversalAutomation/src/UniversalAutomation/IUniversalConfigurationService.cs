/*
 * Declares how configuration items are written to and removed from configuration under an Identity
 * and then synced; it also exposes raw configuration files, toggles automatic reload, and must be
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalAutomation {
    public interface IUniversalConfigurationService : IDisposable {
        Task WriteAndSyncAsync<T>(T item, Identity identity) where T : IModel;
        Task WriteAsync(object item, Identity identity);
        /// <summary>
        /// initialSync defaults to false; a generic overload takes an IModel type argument instead.
        /// </summary>
        Task SyncAsync(bool initialSync = false);
        Task SyncAsync<T>() where T : IModel;
        Task RemoveAsync(object item, Identity identity);
        Task RemoveAndSyncAsync<T>(T item, Identity identity) where T : IModel;
        IEnumerable<string> GetConfigurationFiles();
        Task<string> GetConfigurationFileContentAsync(string file);
        Task WriteConfigurationFileAsync(string file, string content);
        void EnableAutoReload();
        void DisableAutoReload();
        Task NotifyChange(string fileName);
    }
}
