using System.Linq;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class TerminalAgentTests
    {
        private static string Command(string command)
        {
            return "ExecuteCommandAsync " + StandIn.Json(new { Command = command });
        }

        [Fact]
        public void RunsCommandsInOneLastingSession()
        {
            // $x survives only if all commands share one session after SetEnvironment.
            var replies = StandIn.Replies("terminal",
                "SetEnvironment {\"Environment\":{\"Name\":\"Integrated\"}}",
                Command("$x = 40 + 2"),
                Command("$x"),
                Command("Get-Date -Year 2020 | Select-Object -ExpandProperty Year"),
                Command("Get-Item /no/such/path"));

            // Skip(1) drops the SetEnvironment reply, so index 0 is the assignment and index 1 is
            // the $x read.
            var responses = replies.Skip(1).Select(m => (string)m["Response"]).ToArray();
            Assert.Equal("42", responses[1]);
            Assert.Equal("2020", responses[2]);
            // A failing command comes back as error text in Response.
            Assert.Contains("Cannot find path", responses[3]);
        }

        [Fact]
        public void CommandBeforeSetEnvironmentIsNotRun()
        {
            var replies = StandIn.Replies("terminal", Command("$x = 1"));

            Assert.Equal("Terminal not ready.", (string)Assert.Single(replies)["Response"]);
        }
    }
}
