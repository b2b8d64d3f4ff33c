/*
 * Handles one configuration file tied to a model Type. ShouldRead filters relative paths, and
 * ReadAsync loads from a root path into a ConfigurationResult. WriteAsync and RemoveAsync change
 * an item for an identity, PushItem accepts a single item, and ResetAsync resets asynchronously.
 */
using System;
using System.Management.Automation.Runspaces;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PowerShellUniversal;
using UniversalAutomation.Common;


namespace UniversalAutomation.Services
{
    public interface IConfigurationScript
    {
        void PushItem(object item);
        Task<ConfigurationResult> ReadAsync(string rootPath, bool initialSync = false);
        Task WriteAsync(object item, Identity identity);
        Task RemoveAsync(object item, Identity identity);
        Type Type { get; }
        string FileName { get; }
        bool ShouldRead(string relativePath);
        Task ResetAsync();
    }
}
