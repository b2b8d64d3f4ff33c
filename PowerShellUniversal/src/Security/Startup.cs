/*
 * Entry point for the security agent. The static constructor hooks assembly resolution so
 * dependencies beside this assembly load, and Start runs a SecurityService, keeping it in the
 * static field while blocking inside its Start.
 */
using System;
using System.IO;
using System.Reflection;

namespace Security
{
    public static class Startup
    {
        static Startup()
        {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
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
            catch (Exception)
            {
            }

            return null;
        }

        public static SecurityService service;

        public static void Start(int port, int parentProcessId, int universalPort)
        {
            try
            {
                service = new SecurityService();
                service.Start(port, parentProcessId, universalPort);
            }
            catch (Exception e)
            {
                // The inner exception, where there is one, is the cause; else the exception
                // itself is rethrown.
                if (e.InnerException != null)
                {
                    throw e.InnerException;
                }

                throw;
            }
        }
    }
}
