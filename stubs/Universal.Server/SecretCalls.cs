// Part of the stand-in server: its secrets calls, a line each; a credential is given and shown as its
// UserName and Password.
using System;
using System.Collections.Generic;
using System.Management.Automation;
using Newtonsoft.Json.Linq;
using PowerShellUniversal;
using UniversalAutomation;
using UniversalAutomation.Common;

namespace Universal.Server
{
    public class SecretCalls
    {
        private readonly SecretManagerService _service;

        public SecretCalls(SecretManagerService service)
        {
            _service = service;
        }

        public void RegisterDefaultVaults()
        {
            _service.RegisterDefaultVaults();
        }

        public IEnumerable<string> GetVaults()
        {
            return _service.GetVaults();
        }

        public bool SetSecret(string name, JToken value, string vault)
        {
            if (value is JObject credential)
            {
                return _service.SetSecret(name, new PSCredential((string)credential["UserName"], ((string)credential["Password"]).ToSecureString()), vault);
            }

            return _service.SetSecret(name, (string)value, vault);
        }

        public object GetSecret(string vault, string name)
        {
            var secret = _service.GetSecret<object>(vault, name);
            if (secret is PSObject psObject)
            {
                secret = psObject.BaseObject;
            }

            return secret is PSCredential credential ? new { credential.UserName, Password = credential.GetNetworkCredential().Password } : secret;
        }

        public bool SecretExists(string vault, string name)
        {
            return _service.SecretExists(vault, name);
        }

        public IEnumerable<Variable> ImportSecrets()
        {
            return _service.ImportSecrets();
        }

        public string RunImpersonated(Variable credential)
        {
            return _service.RunImpersonated(credential, () => Environment.UserName);
        }
    }
}
