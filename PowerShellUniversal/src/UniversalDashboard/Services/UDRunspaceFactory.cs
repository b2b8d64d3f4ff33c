using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Host;
using System.Management.Automation.Runspaces;
using System.Threading;
using System.Threading.Tasks;
using PowerShellUniversal;

namespace UniversalDashboard.Services
{
    /// <summary>
    /// Lends runspaces built from one session state. Persistent runspaces are kept as they are,
    /// recycled ones are reset and kept, others are disposed when handed back. MaxRunspaces, when
    /// set, bounds how many are lent at once; the high performance pool lends one shared pool.
    /// </summary>
    public class UDRunspaceFactory : IUDRunspaceFactory
    {
        private readonly InitialSessionState _sessionState;
        private readonly PSHost _host;
        private readonly ExecutionEnvironment _environment;
        private readonly ConcurrentQueue<Runspace> _idle = new ConcurrentQueue<Runspace>();
        private readonly SemaphoreSlim _available;
        private readonly object _poolLock = new object();
        private RunspacePool _runspacePool;

        public UDRunspaceFactory(InitialSessionState sessionState, IClient universalClient, PSHost host, ExecutionEnvironment environment)
        {
            _sessionState = sessionState;
            _host = host;
            _environment = environment;
            // A MaxRunspaces of zero or less means no limit and no semaphore. The pool path then
            // uses 1 as its maximum.
            _available = _environment.MaxRunspaces > 0 ? new SemaphoreSlim(_environment.MaxRunspaces) : null;
        }

        public UDRunspaceFactory(InitialSessionState sessionState, IClient universalClient, ExecutionEnvironment environment) : this(sessionState, universalClient, null, environment)
        {
        }

        public RunspaceReference GetRunspace()
        {
            // The pool path skips the semaphore and the idle queue. ReturnRunspace leaves pool
            // references alone.
            if (_environment.HighPerformanceRunspacePool)
            {
                return new RunspaceReference(this, null, GetRunspacePool());
            }

            // Blocks until a slot is free. The slot is taken before the idle queue is read, so a
            // reused runspace counts too. Every lent runspace must come back through
            // ReturnRunspace to free its slot.
            _available?.Wait();

            // Idle runspaces that are no longer open are disposed and skipped.
            while (_idle.TryDequeue(out var idle))
            {
                if (idle.RunspaceStateInfo.State == RunspaceState.Opened)
                {
                    return new RunspaceReference(this, idle, null);
                }

                idle.Dispose();
            }

            // A host is attached only when one was given to the constructor.
            var runspace = _host == null ? RunspaceFactory.CreateRunspace(_sessionState) : RunspaceFactory.CreateRunspace(_host, _sessionState);
            runspace.Open();

            if (!_environment.EnableDebugger)
            {
                // Only new runspaces get this; reused ones keep the mode they were built with.
                runspace.Debugger.SetDebugMode(DebugModes.None);
            }

            return new RunspaceReference(this, runspace, null);
        }

        public Task<RunspaceReference> GetRunspaceAsync()
        {
            // Runs on the thread pool, since GetRunspace may block on the semaphore and on opening
            // a runspace.
            return Task.Run(() => GetRunspace());
        }

        public void ReturnRunspace(RunspaceReference runspace)
        {
            // A pool reference took no semaphore slot and owns no runspace to hand back.
            if (runspace.RunspacePool != null)
            {
                return;
            }

            // A runspace that is no longer open is disposed whatever the settings say.
            var opened = runspace.Runspace.RunspaceStateInfo.State == RunspaceState.Opened;
            // Persistent wins over recycling, so state left by the last script stays for the next
            // caller.
            if (opened && _environment.PersistentRunspace)
            {
                _idle.Enqueue(runspace.Runspace);
            }
            else if (opened && _environment.RunspaceRecycling)
            {
                // Recycling resets the state the last script left while the runspace stays open.
                runspace.Runspace.ResetRunspaceState();
                _idle.Enqueue(runspace.Runspace);
            }
            else
            {
                runspace.Runspace.Dispose();
            }

            // Released on every non-pool path, disposal included, so the count always tracks lent
            // runspaces.
            _available?.Release();
        }

        private RunspacePool GetRunspacePool()
        {
            lock (_poolLock)
            {
                if (_runspacePool == null)
                {
                    // Both overloads start at one runspace, and the maximum is raised before Open.
                    // A MaxRunspaces of 0 or less gives a pool of one.
                    var pool = _host == null ? RunspaceFactory.CreateRunspacePool(_sessionState) : RunspaceFactory.CreateRunspacePool(1, 1, _sessionState, _host);
                    pool.SetMaxRunspaces(Math.Max(1, _environment.MaxRunspaces));
                    pool.Open();
                    // The pool is stored only after Open succeeds, so a failed open leaves nothing
                    // half built for the next call.
                    _runspacePool = pool;
                }

                return _runspacePool;
            }
        }

        public void ResetPool()
        {
            lock (_poolLock)
            {
                // The next pool request builds a fresh pool.
                _runspacePool?.Dispose();
                _runspacePool = null;
            }

            // Only idle runspaces are disposed here; lent ones are disposed or queued again when
            // handed back.
            while (_idle.TryDequeue(out var idle))
            {
                idle.Dispose();
            }
        }

        public void Dispose()
        {
            ResetPool();
        }

        /// <summary>
        /// A session state that carries the functions and the variables that the startup script
        /// left in its runspace, so that each new runspace starts where the startup script ended.
        /// </summary>
        public static InitialSessionState GenerateInitialSessionState(SessionStateProxy sessionStateProxy, IClient universalClient, bool disableStartupLog)
        {
            var sessionState = InitialSessionState.CreateDefault();

            // Functions are copied as name and text, so each new runspace parses them again,
            // outside any module they came from.
            var functions = sessionStateProxy.InvokeProvider.Item.Get(@"function:\*").Select(m => m.BaseObject).OfType<FunctionInfo>().ToList();
            foreach (var function in functions)
            {
                sessionState.Commands.Add(new SessionStateFunctionEntry(function.Name, function.Definition));
            }

            // Read-only, constant and AllScope variables are skipped. The exact type test also
            // drops subclasses of PSVariable.
            var excluded = ScopedItemOptions.ReadOnly | ScopedItemOptions.Constant | ScopedItemOptions.AllScope;
            var variables = sessionStateProxy.InvokeProvider.Item.Get(@"variable:\*").Select(m => m.BaseObject).OfType<PSVariable>().Where(m => m.GetType() == typeof(PSVariable) && (m.Options & excluded) == 0).ToList();
            foreach (var variable in variables)
            {
                sessionState.Variables.Add(new SessionStateVariableEntry(variable.Name, variable.Value, variable.Description));
            }

            if (!disableStartupLog)
            {
                // Logs only when a client is given and the startup log is not disabled.
                universalClient?.Log(new AgentLogMessage
                {
                    Level = AgentLogLevel.Information,
                    Message = $"Carried {functions.Count} functions and {variables.Count} variables from the startup script."
                });
            }

            return sessionState;
        }
    }
}
