/*
 * Resolves which ExecutionEnvironment to use from a requested name, the stored default, or a
 * built-in fallback. Each lookup compares case-insensitively. A lookup first tries the
 * environment's Name and then its Version. The result is never null: when nothing matches, the
 * method throws instead.
 */
using System;
using System.Linq;
using System.Security.AccessControl;
using PowerShellUniversal;

namespace UniversalAutomation.Common.Extensions
{
    public static class DatabaseExtensions
    {
        public static ExecutionEnvironment GetExecutionEnvironment(this IDatabase database, string environmentName)
        {
            ExecutionEnvironment environment = null;
            // Settings must hold at least one row, because First() throws on an empty set, even
            // when environmentName is given and the settings go unused.
            var settings = database.Settings.First();

            if (!string.IsNullOrEmpty(environmentName))
            {
                // An explicit request tries Name first and only then Version, so a value that
                // matches no Name but equals some environment's Version still resolves.
                environment = database.ExecutionEnvironments.Where(m => m.Name.Equals(environmentName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                if (environment == null)
                {
                    environment = database.ExecutionEnvironments.Where(m => m.Version.Equals(environmentName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                }
            }
            else
            {
                // With no name requested, the stored default is resolved the same two-step way. An
                // unmatched default gets no further fallback and ends in the exception below.
                if (!string.IsNullOrEmpty(settings.DefaultEnvironment))
                {
                    environment = database.ExecutionEnvironments.Where(m => m.Name.Equals(settings.DefaultEnvironment, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (environment == null)
                    {
                        environment = database.ExecutionEnvironments.Where(m => m.Version.Equals(settings.DefaultEnvironment, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    }
                }
                else
                {
                    // With neither a request nor a default, the environment named Integrated is
                    // preferred, else whichever comes first in the collection.
                    environment = database.ExecutionEnvironments.Where(m => m.Name.Equals("Integrated", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (environment == null)
                    {
                        environment = database.ExecutionEnvironments.FirstOrDefault();
                    }
                }
            }

            // Reached with null when nothing matched, including when there are no environments at
            // all.
            if (environment == null)
            {
                throw new Exception("No Execution Environment found");
            }

            return environment;
        }
    }
}
