/*
 * Manages app tokens: Load, Add, Revoke and Delete act on token objects, while IsValid checks a
 * raw token string.
 */
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Interfaces
{
    public interface IAppTokenService
    {
        bool IsValid(string token);
        void Load();
        void Add(AppToken token);
        void Revoke(AppToken token);
        void Delete(AppToken token);
    }
}
