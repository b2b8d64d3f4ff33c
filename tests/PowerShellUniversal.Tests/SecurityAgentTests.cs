using Newtonsoft.Json.Linq;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class SecurityAgentTests
    {
        /// <summary>
        /// Capital S here, unlike the api agent's "setEnvironment".
        /// </summary>
        private const string SetEnvironment = "SetEnvironment {\"Environment\":{\"Name\":\"Integrated\"}}";

        private static string Authenticate(string user, string script)
        {
            return "AuthenticateAsync " + StandIn.Json(new { UserName = user, Password = "secret", Script = script });
        }

        [Fact]
        public void SignsInTheAcceptedUserAndRefusesAnother()
        {
            const string script = "param($Credential) if ($Credential.UserName -eq 'admin' -and $Credential.GetNetworkCredential().Password -eq 'secret') { New-Object PowerShellUniversal.AuthenticationResult -Property @{ Success = $true; UserName = 'admin'; Claims = @([Security.Claim]@{ Type = 'team'; Value = 'ops' }) } } else { New-Object PowerShellUniversal.AuthenticationResult -Property @{ Success = $false; ErrorMessage = 'Unknown user' } }";

            // replies[0] answers SetEnvironment, so each authentication's reply starts at index 1.
            var replies = StandIn.Replies("security", SetEnvironment, Authenticate("admin", script), Authenticate("bob", script));

            Assert.True((bool)replies[1]["Success"]);
            Assert.Equal("admin", (string)replies[1]["UserName"]);
            // Claims come back as a JSON string holding an array, hence the second parse.
            Assert.Equal("ops", (string)JArray.Parse((string)replies[1]["Claims"])[0]["Value"]);
            Assert.False((bool)replies[2]["Success"]);
            Assert.Equal("Unknown user", (string)replies[2]["ErrorMessage"]);
        }

        [Fact]
        public void ScriptWithoutResultOrWithErrorIsReportedAsInternalError()
        {
            var replies = StandIn.Replies("security", SetEnvironment,
                Authenticate("bob", "param($Credential) $null = $Credential"),
                Authenticate("bob", "param($Credential) throw 'directory offline'"));

            // A script with no output and a script that throws both give Success false, with the
            // reason in InternalErrorMessage.
            Assert.False((bool)replies[1]["Success"]);
            Assert.StartsWith("Authentication did not return a value.", (string)replies[1]["InternalErrorMessage"]);
            Assert.Contains("directory offline", (string)replies[2]["InternalErrorMessage"]);
        }

        [Fact]
        public void GrantsOnlyTheRolesWhoseScriptAnswersTrue()
        {
            var request = new
            {
                ClaimsPrincipal = StandIn.Json(new { Identity = new { Name = "admin" }, Claims = new[] { new { Type = "team", Value = "ops" } } }),
                Scripts = new[]
                {
                    new { Name = "Administrator", Script = "param($User) $User.Identity.Name -eq 'admin' -and $User.Claims[0].Value -eq 'ops'" },
                    new { Name = "Reader", Script = "param($User) $User.Identity.Name -eq 'reader'" },
                    new { Name = "Broken", Script = "param($User) throw 'no policy'" }
                }
            };

            var replies = StandIn.Replies("security", SetEnvironment, "AuthorizeAsync " + StandIn.Json(request));

            // Only scripts answering true grant a role. A throwing script adds its error to
            // InternalErrorMessage without stopping the other roles.
            Assert.Equal(new[] { "Administrator" }, replies[1]["ValidRoles"].ToObject<string[]>());
            Assert.Contains("no policy", (string)replies[1]["InternalErrorMessage"]);
        }

        [Fact]
        public void ListsTheAgentRunspaces()
        {
            var replies = StandIn.Replies("security", SetEnvironment, "GetRunspaces");

            Assert.Contains(replies[1], m => (string)m["State"] == "Opened" && ((string)m["Name"]).StartsWith("Runspace"));
        }

        [Fact]
        public void AuthenticationBeforeSetEnvironmentFails()
        {
            var lines = StandIn.Run("security", Authenticate("admin", "param($Credential) $true"));

            // Before SetEnvironment, authentication gives just a single "!! " line.
            Assert.StartsWith("!! ", Assert.Single(lines));
        }
    }
}
