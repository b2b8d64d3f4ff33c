/*
 * Entry point for the dashboard process. The static constructor hooks assembly resolution to this
 * assembly's folder, and Start runs a StartupImpl that blocks for the life of the process. Errors
 * are written to the console before being rethrown.
 */
using System;
using System.IO;
using System.Reflection;

namespace UniversalDashboard
{
    public static class Startup
    {
        static Startup()
        {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        public static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Only the simple name before the first comma is used, so version and culture are
            // ignored.
            var assemblyName = args.Name.Split(',')[0];

            try
            {
                var assemblyPath = Path.Combine(Path.GetDirectoryName(typeof(Startup).Assembly.Location), $"{assemblyName}.dll");

                if (File.Exists(assemblyPath))
                {
                    return Assembly.LoadFrom(assemblyPath);
                }

                return null;
            }
            catch (Exception e)
            {
                // Unlike the resolve handlers of the other hosts, errors here are printed before
                // null is returned.
                Console.WriteLine(e.Message);
            }

            return null;
        }

        public static StartupImpl Instance;

        public static void Start(int port, int parentProcessId, int universalPort)
        {
            try
            {
                var startup = new StartupImpl();
                startup.Start(port, parentProcessId, universalPort);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);

                if (e.InnerException != null)
                {
                    Console.WriteLine(e.InnerException.Message);
                    // Rethrowing only the inner exception drops the outer stack; an exception with
                    // no inner one is rethrown as it is.
                    throw e.InnerException;
                }

                throw;
            }
        }
    }
}
