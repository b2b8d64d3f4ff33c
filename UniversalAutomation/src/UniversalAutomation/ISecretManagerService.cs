/*
 * Declares secret vault access: checking, reading and writing secrets by vault and name, listing
 * vaults, and listing secrets as Variables. It also covers registering default vaults and running
 * a function as a credential kept in a vault. SecretManagerService implements it.
 */
using Newtonsoft.Json.Linq;
using PowerShellUniversal;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;

namespace UniversalAutomation
{
    public interface ISecretManagerService
    {
        T GetSecret<T>(string vault, string name);
        bool SecretExists(string vault, string name);
        IEnumerable<Variable> ImportSecrets();
        bool SetSecret(string name, string value, string vault);
        bool SetSecret(string name, PSCredential value, string vault);
        IEnumerable<string> GetVaults();
        T RunImpersonated<T>(Variable credential, Func<T> func);
        void RegisterDefaultVaults();
    }
}
