using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PowerShellUniversal.Tests
{
    /// <summary>
    /// Runs the stand-in server in this process on the given input lines.
    /// </summary>
    public static class StandIn
    {
        public static string[] Run(string mode, params string[] lines)
        {
            var output = new StringWriter();
            Universal.Server.Program.Run(mode.Split(' '), new StringReader(string.Join("\n", lines)), output);
            return output.ToString().Split('\n').Select(m => m.TrimEnd('\r')).Where(m => m.Length > 0).ToArray();
        }

        /// <summary>
        /// The replies alone, call-backs left out, each parsed from its JSON.
        /// </summary>
        public static JToken[] Replies(string mode, params string[] lines)
        {
            return Run(mode, lines).Where(m => m.StartsWith("=> ")).Select(m => JToken.Parse(m.Substring(3))).ToArray();
        }

        public static string Json(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}
