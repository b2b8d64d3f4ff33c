using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalDashboard.Execution;
using UniversalDashboard.Interfaces;
using UniversalDashboard.Models;

namespace UniversalDashboard.Services
{
    /// <summary>
    /// While started, runs each endpoint that has a schedule every Schedule; a run still going when
    /// its next turn comes is not started twice.
    /// </summary>
    public class ScheduledEndpointManager : IScheduledEndpointManager
    {
        private readonly PowerShellExecutionService _executionService;
        private readonly EndpointService _endpointService;
        private readonly int _timeout;
        private readonly ConcurrentDictionary<string, Timer> _timers = new ConcurrentDictionary<string, Timer>();
        private readonly ConcurrentDictionary<string, Task> _running = new ConcurrentDictionary<string, Task>();
        private bool _started;

        public ScheduledEndpointManager(PowerShellExecutionService executionService, EndpointService endpointService, int timeout)
        {
            _executionService = executionService;
            _endpointService = endpointService;
            _timeout = timeout;
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            _started = true;
            foreach (var endpoint in _endpointService.Endpoints.Values.Where(m => m.Schedule != null))
            {
                await SetEndpointSchedule(endpoint);
            }
        }

        /// <summary>
        /// Stops the schedules and waits for the runs still going, up to the timeout in seconds.
        /// </summary>
        public async Task StopAsync(CancellationToken cancellationToken)
        {
            _started = false;
            foreach (var id in _timers.Keys.ToList())
            {
                await RemoveSchedule(id);
            }

            await Task.WhenAny(Task.WhenAll(_running.Values), Task.Delay(TimeSpan.FromSeconds(_timeout > 0 ? _timeout : 30)));
        }

        public async Task RemoveSchedule(string id)
        {
            await Task.CompletedTask;
            if (_timers.TryRemove(id, out var timer))
            {
                timer.Dispose();
            }
        }

        public async Task SetEndpointSchedule(AbstractEndpoint endpoint)
        {
            await RemoveSchedule(endpoint.Name);
            if (!_started || endpoint.Schedule == null)
            {
                return;
            }

            _timers[endpoint.Name] = new Timer(_ => Run(endpoint), null, endpoint.Schedule.Value, endpoint.Schedule.Value);
        }

        private void Run(AbstractEndpoint endpoint)
        {
            var run = new Task<Task>(async () =>
            {
                try
                {
                    await _executionService.ExecuteEndpoint(new PowerShellUniversal.ExecutionContext(), endpoint, new List<string>());
                }
                catch
                {
                    // A failing scheduled run waits for its next turn.
                }
                finally
                {
                    _running.TryRemove(endpoint.Name, out _);
                }
            });

            // The run is listed before it starts, so its own removal can't come ahead of the listing.
            if (_running.TryAdd(endpoint.Name, run.Unwrap()))
            {
                run.Start();
            }
        }
    }
}
