/*
 * Reads, checks, sets and deletes secrets by vault and name, lists vaults, imports secrets as
 * variables, and registers default vaults. SetSecret accepts either a string or a PSCredential and
 * returns a bool. RunImpersonated takes a credential variable and a function and returns the
 * function's result type.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using PowerShellUniversal;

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
        void DeleteSecret(string vault, string name);
    }
}
