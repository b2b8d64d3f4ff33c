using System;
using UniversalAutomation.Common.Extensions;
using Universal.Server;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class ExecutionEnvironmentTests
    {
        private static InMemoryDatabase Database(string defaultEnvironment, params string[] names)
        {
            var database = new InMemoryDatabase();
            database.Insert(new Settings { DefaultEnvironment = defaultEnvironment });
            for (var i = 0; i < names.Length; i++)
            {
                // Versions follow insert order: "Other", "pwsh", "Integrated" get 7.0, 7.1, 7.2.
                // So the name "7.2" finds Integrated by version, and a default of "7.0" gives
                // Other.
                database.Insert(new ExecutionEnvironment { Name = names[i], Version = $"7.{i}" });
            }

            return database;
        }

        [Theory]
        [InlineData(null, "pwsh", "pwsh")]
        [InlineData(null, "7.2", "Integrated")]
        [InlineData("7.0", null, "Other")]
        [InlineData("integrated", null, "Integrated")]
        [InlineData("", null, "Integrated")]
        public void ChoosesByNameVersionDefaultOrIntegrated(string defaultEnvironment, string name, string expected)
        {
            var database = Database(defaultEnvironment, "Other", "pwsh", "Integrated");

            Assert.Equal(expected, database.GetExecutionEnvironment(name).Name);
        }

        [Fact]
        public void FallsBackToAnyThenThrows()
        {
            // With no default and no Integrated entry, an existing environment is still chosen.
            Assert.Equal("Other", Database(null, "Other", "pwsh").GetExecutionEnvironment(null).Name);

            var error = Assert.Throws<Exception>(() => Database(null).GetExecutionEnvironment("pwsh"));
            Assert.Equal("No Execution Environment found", error.Message);
        }
    }
}
