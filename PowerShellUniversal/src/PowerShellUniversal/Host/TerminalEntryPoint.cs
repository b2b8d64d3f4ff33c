/*
 * Entry point for the terminal host. A static constructor hooks assembly resolution before any
 * member runs. Start creates a TerminalServiceImpl, keeps it in the static field and blocks inside
 * its Start call, and failures there are rethrown to the caller.
 */
using System;
using System.IO;
using System.Reflection;

namespace PowerShellUniversal.Host
{
    public static class TerminalEntryPoint
    {
        static TerminalEntryPoint()
        {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var assemblyName = args.Name.Split(',')[0];

            try
            {
                var assemblyPath = Path.Combine(Path.GetDirectoryName(typeof(TerminalEntryPoint).Assembly.Location), $"{assemblyName}.dll");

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

        public static TerminalServiceImpl service;

        public static void Start(int parentProcessId, int universalPort, long instanceId)
        {
            try
            {
                service = new TerminalServiceImpl();
                service.Start(parentProcessId, universalPort, instanceId);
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
