using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class DashboardAgentTests
    {
        /// <summary>
        /// Startup-scope names such as Get-Greeting and $Greeting stay visible to later runs; the
        /// last output, the hashtable, is the dashboard. 'tick' logs every 200 ms, and a test
        /// counts those lines.
        /// </summary>
        private const string StartupScript = @"
function Get-Greeting($Name) { ""Hello $Name"" }
$Greeting = 'Hi'
[UniversalDashboard.Services.AssetService]::Instance.RegisterAsset('/srv/assets/app.js') | Out-Null
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'greet'; ScriptBlock = { Get-Greeting $EventData.name } }))
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'echo'; ScriptBlock = { $EventData } }))
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'admin'; Role = @('Admin'); ScriptBlock = { 'granted' } }))
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'static'; Role = @('Admin'); StaticValue = 'fixed' }))
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'wait'; ScriptBlock = { $Host.PrivateData.StateRequestService.Get($EventData.request, 10) } }))
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'push'; ScriptBlock = { $Host.PrivateData.DashboardHub.SendAsync($SessionId, 'toast', 'hi').Wait() } }))
$EndpointService.Register((New-Object UniversalDashboard.Models.Endpoint -Property @{ Name = 'tick'; Schedule = [TimeSpan]::FromMilliseconds(200); ScriptBlock = { $CacheClient.LogInfo('tick').AsTask().Wait() } }))
@{ title = 'Ops'; pages = @(@{ name = 'Home' }) }
";

        private static string Startup(string script)
        {
            // A new GUID-named file per call, so runs never share a startup script.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ps1");
            File.WriteAllText(file, script);
            return "StartupInfo " + StandIn.Json(new { Environment = new { Environment = new { Name = "Integrated" }, StartupScript = file } });
        }

        private static string Execute(object request)
        {
            return "ExecuteEndpoint " + StandIn.Json(request);
        }

        private static string Body(string json)
        {
            return Execute(new { EndpointId = "echo", Variables = new[] { new { Key = "body", Value = json } } });
        }

        private static string[] Run(params string[] lines)
        {
            // Every run first starts the dashboard from StartupScript, before the test's own
            // lines.
            return StandIn.Run("dashboard", new[] { Startup(StartupScript), "StartDashboard" }.Concat(lines).ToArray());
        }

        private static JToken[] Replies(string[] lines)
        {
            // Each line gives one "=> " reply. Skipping two drops the replies to StartupInfo and
            // StartDashboard, so replies[n] answers the nth line the test passes.
            return lines.Where(m => m.StartsWith("=> ")).Select(m => JToken.Parse(m.Substring(3))).Skip(2).ToArray();
        }

        [Fact]
        public void StartsFromTheScriptAndRestartsOnNewStartupInfo()
        {
            var module = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "OpsModule"));
            File.WriteAllText(Path.Combine(module.FullName, "OpsModule.psm1"), "function New-OpsDashboard { @{ title = 'From module' } }");
            // PSModulePath gets the module folder's parent, so "OpsModule" is found by name.
            var moduleStartup = "StartupInfo " + StandIn.Json(new { Environment = new { Environment = new { Name = "Integrated" }, Module = "OpsModule", Command = "New-OpsDashboard", PSModulePath = new[] { module.Parent.FullName } } });

            var lines = Run("GetTitle", "GetDashboard {\"SessionId\":\"s1\",\"PageId\":\"p1\"}", moduleStartup, "GetTitle");
            var replies = Replies(lines);

            // One StartupComplete for the first start and one after the second StartupInfo
            // restarts the dashboard.
            Assert.Equal(2, lines.Count(m => m == "<< StartupComplete"));
            Assert.Equal("Ops", (string)replies[0]["Value"]);
            Assert.Equal("Home", (string)JObject.Parse((string)replies[1]["Value"])["pages"][0]["name"]);
            // replies[2] answers the second StartupInfo itself; replies[3] is GetTitle after the
            // restart.
            Assert.Equal("From module", (string)replies[3]["Value"]);
        }

        [Fact]
        public void ScriptWithoutDashboardReportsStartupError()
        {
            var lines = StandIn.Run("dashboard", Startup("Write-Error 'no dashboard here'"), "StartDashboard", "GetStartupError");

            // A script that outputs no dashboard prints an empty StartupError; the message is
            // fetched later with GetStartupError.
            Assert.Contains("<< StartupError \"\"", lines);
            Assert.StartsWith("no dashboard here", (string)JToken.Parse(lines.Last().Substring(3))["Value"]);

            lines = StandIn.Run("dashboard", Startup("Write-Error 'minor'; @{ title = 'Ops' }"), "StartDashboard", "GetTitle");

            // A non-terminating error beside a dashboard is only logged, with a "Startup: "
            // prefix, and startup still completes.
            Assert.Contains("<< LogError \"Startup: minor\"", lines);
            Assert.Contains("<< StartupComplete", lines);
            Assert.Equal("Ops", (string)JToken.Parse(lines.Last().Substring(3))["Value"]);
        }

        [Fact]
        public void RunsEndpointsWithTheRequestValues()
        {
            var replies = Replies(Run(
                Execute(new { EndpointId = "greet", Variables = new[] { new { Key = "body", Value = "{\"name\":\"Ada\"}" } } }),
                Execute(new
                {
                    Content = "\"$user $($Headers['h']) $($Query['q']) $($Cookies['c']) $tone $Greeting\"",
                    UserName = "ada",
                    Variables = new[] { new { Key = "tone", Value = "calm" } },
                    Headers = new[] { new { Key = "h", Value = "H" } },
                    Query = new[] { new { Key = "q", Value = "Q" } },
                    Cookies = new[] { new { Key = "c", Value = "C" } }
                }),
                "RegisterEndpoint {\"Id\":\"late\",\"ScriptBlock\":\"'registered late'\"}",
                Execute(new { EndpointId = "late" })));

            Assert.Equal("Hello Ada", (string)replies[0]["Data"]);
            Assert.Equal("ada H Q C calm Hi", (string)replies[1]["Data"]);
            // replies[2] is the reply to RegisterEndpoint.
            Assert.Equal("registered late", (string)replies[3]["Data"]);
        }

        [Fact]
        public void ParsesTheBodyAsBooleanJsonOrText()
        {
            // "true" and plain text come back as sent. The JSON object comes back as a one-element
            // array.
            var replies = Replies(Run(Body("true"), Body("{\"a\":1}"), Body("not json")));

            Assert.Equal("true", (string)replies[0]["Data"]);
            Assert.Equal(1, (int)JArray.Parse((string)replies[1]["Data"])[0]["a"]);
            Assert.Equal("not json", (string)replies[2]["Data"]);
        }

        [Fact]
        public void AnswersUnknownUnauthorizedStaticAndError()
        {
            var replies = Replies(Run(
                Execute(new { EndpointId = "missing" }),
                Execute(new { EndpointId = "admin", Roles = new[] { "reader" } }),
                Execute(new { EndpointId = "admin", Roles = new[] { "admin" } }),
                Execute(new { EndpointId = "static", Roles = new[] { "reader" } }),
                Execute(new { EndpointId = "static", Roles = new[] { "admin" } }),
                Execute(new { Content = "throw 'kaput'" })));

            Assert.Equal((int)ExecutionResultType.UnknownEndpoint, (int)replies[0]["Type"]);
            Assert.Equal((int)ExecutionResultType.UnauthorizedEndpoint, (int)replies[1]["Type"]);
            Assert.Equal("granted", (string)replies[2]["Data"]);
            Assert.Equal((int)ExecutionResultType.UnauthorizedEndpoint, (int)replies[3]["Type"]);
            Assert.Equal("fixed", (string)replies[4]["Data"]);
            Assert.Equal((int)ExecutionResultType.Error, (int)replies[5]["Type"]);
            Assert.Equal("kaput", (string)replies[5]["ExtendedErrorMessage"]);
        }

        [Fact]
        public void TracksSessionsAndReleasesWaitingRuns()
        {
            // replies[n] answers the nth line here, so replies[11] answers the last Execute.
            var lines = Run(
                "GetDashboard {\"SessionId\":\"s1\",\"PageId\":\"p1\",\"ClaimsPrincipal\":{\"Identity\":{\"Name\":\"ada\"}}}",
                "SessionExists {\"Value\":\"s1\"}",
                "SessionExists {\"Value\":\"s2\"}",
                "SetSessionId {\"SessionId\":\"s1\",\"PageId\":\"p1\",\"ConnectionId\":\"c1\"}",
                Execute(new { EndpointId = "push", SessionId = "s1", PageId = "p1" }),
                "RequestStateResponse {\"RequestId\":\"r1\",\"State\":\"ready\"}",
                Execute(new { EndpointId = "wait", Variables = new[] { new { Key = "body", Value = "{\"request\":\"r1\"}" } } }),
                "Continue {\"Value\":\"r2\"}",
                Execute(new { EndpointId = "wait", Variables = new[] { new { Key = "body", Value = "{\"request\":\"r2\"}" } } }),
                "RegisterEndpoint {\"Id\":\"page\",\"ScriptBlock\":\"1\",\"SessionId\":\"s1\",\"PageId\":\"p1\"}",
                "UnregisterEvent {\"EventId\":\"page\",\"SessionId\":\"s1\",\"PageId\":\"p1\"}",
                Execute(new { EndpointId = "page", SessionId = "s1", PageId = "p1" }));
            var replies = Replies(lines);

            Assert.True((bool)replies[1]["Value"]);
            Assert.False((bool)replies[2]["Value"]);
            // SetSessionId ties s1/p1 to connection c1, so the push goes to c1 with its data
            // JSON-serialised.
            Assert.Contains("<< SendWebsocket {\"ConnectionId\":\"c1\",\"Method\":\"toast\",\"Data\":\"\\\"hi\\\"\"}", lines);
            Assert.Equal("ready", (string)replies[6]["Data"]);
            Assert.Equal((int)ExecutionResultType.Success, (int)replies[8]["Type"]);
            Assert.Equal((int)ExecutionResultType.UnknownEndpoint, (int)replies[11]["Type"]);
        }

        [Fact]
        public void ReportsDiagnosticsAssetsRunspacesAndRunsSchedules()
        {
            var lines = Run(
                "GetDashboard {\"SessionId\":\"s1\",\"PageId\":\"p1\",\"ClaimsPrincipal\":{\"Identity\":{\"Name\":\"ada\"}}}",
                Execute(new { Content = "Start-Sleep -Milliseconds 1000" }),
                "GetDiagnostics",
                "FindAsset {\"Value\":\"app.js\"}",
                "FindAsset {\"Value\":\"other.js\"}",
                "GetRunspaces",
                "ResetRunspacePool",
                Execute(new { EndpointId = "greet" }));
            var replies = Replies(lines);

            Assert.True(lines.Count(m => m == "<< LogInfo \"tick\"") > 1);
            Assert.Contains(replies[2]["Endpoints"], m => (string)m["Id"] == "greet");
            Assert.Equal("ada", (string)replies[2]["Sessions"][0]["UserName"]);
            Assert.True((long)replies[2]["Memory"] > 0);
            Assert.Equal("/srv/assets/app.js", (string)replies[3]["Value"]);
            // An asset that was never registered gives an empty string.
            Assert.Equal("", (string)replies[4]["Value"]);
            Assert.NotEmpty(replies[5]);
            // After ResetRunspacePool, 'greet' still runs; with no body, $EventData.name is empty,
            // giving "Hello ".
            Assert.Equal("Hello ", (string)replies[7]["Data"]);
        }
    }
}
