using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class ApiServiceTests
    {
        /// <summary>
        /// Sent ahead of every test's lines, so each run sets the Integrated environment before any
        /// endpoint is added or run.
        /// </summary>
        private const string SetEnvironment = "setEnvironment {\"Environment\":{\"Name\":\"Integrated\"}}";

        private static string Add(long id, string script, int timeout = 0)
        {
            return "addApi " + StandIn.Json(new { Id = id, ScriptBlock = script, Timeout = timeout });
        }

        private static string Execute(long id, object parameters = null, int errorAction = 0)
        {
            // The URL is percent-encoded; the scripts see $Url decoded, as "/api test".
            return "executeRequest " + StandIn.Json(new { Id = id, Parameters = parameters ?? new object[0], Url = "/api%20test", Method = "GET", ErrorAction = errorAction });
        }

        private static JToken[] Responses(params string[] lines)
        {
            // Only JSON object replies are kept, so responses[n] is the nth object reply, not the
            // reply to the nth line.
            return StandIn.Replies("api", new[] { SetEnvironment }.Concat(lines).ToArray()).Where(m => m.Type == JTokenType.Object).ToArray();
        }

        [Fact]
        public void AddsRunsAndDeletesAnEndpoint()
        {
            var responses = Responses(
                Add(1, "\"Hello $Name from $Url\""),
                Execute(1, new[] { new { Key = "Name", Value = "World" } }),
                "deleteApi {\"Id\":1}",
                Execute(1));

            Assert.Equal(200, (int)responses[0]["StatusCode"]);
            Assert.Equal("Hello World from /api test", (string)responses[0]["Body"]);
            // Running an id after deleteApi answers with StatusCode 0.
            Assert.Equal(0, (int)responses[1]["StatusCode"]);
        }

        [Fact]
        public void BindsParamBlockAndPassesIdentityValuesAsVariables()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "param($Who) \"$Who from file\"");

            var responses = Responses(
                Add(1, "param($Name) \"$Name by $Username\""),
                Execute(1, new[] { new { Key = "Name", Value = "Ada" }, new { Key = "Username", Value = "admin" } }),
                "addApi " + StandIn.Json(new { Id = 2, Path = file }),
                Execute(2, new[] { new { Key = "Who", Value = "Bo" } }));

            Assert.Equal("Ada by admin", (string)responses[0]["Body"]);
            Assert.Equal("Bo from file", (string)responses[1]["Body"]);
        }

        [Fact]
        public void AnswersApiResponsesAsTheyAreAndObjectsAsJson()
        {
            var responses = Responses(
                Add(1, "New-Object PowerShellUniversal.ApiResponse -Property @{ StatusCode = 404; Body = 'missing' }"),
                Execute(1),
                Add(2, "[pscustomobject]@{ a = 1 }, [pscustomobject]@{ b = 2 }"),
                Execute(2));

            Assert.Equal(404, (int)responses[0]["StatusCode"]);
            Assert.Equal("missing", (string)responses[0]["Body"]);
            Assert.Equal("[{\"a\":1},{\"b\":2}]", (string)responses[1]["Body"]);
        }

        [Fact]
        public void AnswersTimeoutAndErrorAction()
        {
            // A 1-second timeout on a 5-second sleep gives 408. Endpoint 3's 30-second timeout is
            // never reached, so its throw gives 400 with the thrown text as Body.
            var responses = Responses(
                Add(1, "Start-Sleep -Seconds 5", timeout: 1),
                Execute(1),
                Add(2, "Write-Error 'bad input'; 'done'"),
                Execute(2, errorAction: 1),
                Add(3, "throw 'store offline'", timeout: 30),
                Execute(3));

            Assert.Equal(408, (int)responses[0]["StatusCode"]);
            Assert.Equal(400, (int)responses[1]["StatusCode"]);
            Assert.Contains("bad input", (string)responses[1]["Body"]);
            Assert.Equal(400, (int)responses[2]["StatusCode"]);
            Assert.Equal("store offline", (string)responses[2]["Body"]);
        }

        [Fact]
        public void SendsTheScriptInformationStreamToTheServerLog()
        {
            // Run returns the raw output lines, including the "<< " call-back lines that the Log
            // assertion looks for.
            var lines = StandIn.Run("api", SetEnvironment, Add(1, "Write-Information 'audit trail'; 'ok'"), Execute(1), Execute(1));

            Assert.Contains(lines, m => m.StartsWith("<< Log") && m.Contains("audit trail") && m.Contains("endpoint:1"));
        }
    }
}
