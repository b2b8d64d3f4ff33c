using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class SecretsTests
    {
        public SecretsTests()
        {
            // xUnit builds a new instance per test, so each test gets its own secret store path
            // and no secrets carry over.
            Environment.SetEnvironmentVariable("SECRETMANAGEMENT_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        private static Newtonsoft.Json.Linq.JToken[] Replies(params string[] lines)
        {
            // Skip(1) drops the reply to RegisterDefaultVaults.
            return StandIn.Replies("secrets", new[] { "RegisterDefaultVaults" }.Concat(lines).ToArray()).Skip(1).ToArray();
        }

        [Fact]
        public void RegistersOnlyTheVaultsSupportedHere()
        {
            Assert.Equal(new[] { "SecretStore" }, Replies("GetVaults")[0].ToObject<string[]>());
        }

        [Fact]
        public void KeepsStringAndCredentialSecretsAcrossStarts()
        {
            var set = Replies(
                "SetSecret [\"DbPassword\",\"p@ss\",\"SecretStore\"]",
                "SetSecret [\"Service\",{\"UserName\":\"svc\",\"Password\":\"hunter2\"},\"SecretStore\"]",
                "SecretExists [\"SecretStore\",\"Service\"]",
                "SecretExists [\"SecretStore\",\"Other\"]",
                "SetSecret [\"Empty\",null,\"SecretStore\"]");
            // A second run on the same path without re-registering still reads both secrets, so
            // they persist across starts.
            var read = StandIn.Replies("secrets", "GetSecret [\"SecretStore\",\"DbPassword\"]", "GetSecret [\"SecretStore\",\"Service\"]");

            // Setting a null value answers false.
            Assert.Equal(new[] { true, true, true, false, false }, set.Select(m => (bool)m).ToArray());
            Assert.Equal("p@ss", (string)read[0]);
            Assert.Equal("svc", (string)read[1]["UserName"]);
            Assert.Equal("hunter2", (string)read[1]["Password"]);
        }

        [Fact]
        public void ImportsSecretsAsSecretVariables()
        {
            var imported = Replies("SetSecret [\"DbPassword\",\"p@ss\",\"SecretStore\"]", "ImportSecrets")[1];

            var variable = Assert.Single(imported);
            Assert.Equal("DbPassword", (string)variable["Name"]);
            Assert.Equal("SecretStore", (string)variable["Vault"]);
            // A string secret imports with Type "String" and Secret set.
            Assert.Equal("String", (string)variable["Type"]);
            Assert.True((bool)variable["Secret"]);
        }

        [Fact]
        public void MissingSecretReadsAsNull()
        {
            Assert.Equal(Newtonsoft.Json.Linq.JTokenType.Null, Replies("GetSecret [\"SecretStore\",\"Nothing\"]")[0].Type);
        }

        [Fact]
        public void RunAsIsNotSupportedOffWindows()
        {
            var lines = StandIn.Run("secrets", "RunImpersonated {\"Name\":\"Service\",\"Vault\":\"SecretStore\"}");

            // The only output is the exception line, prefixed "!! ".
            Assert.Equal("!! Exception: Run As is not supported for the integrated environment on this platform.", Assert.Single(lines));
        }
    }
}
