using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace UniversalDashboard.Services
{
    /// <summary>
    /// Hands a state to the run that waits for it under a request id; the state may arrive before
    /// the run asks for it.
    /// </summary>
    public class StateRequestService
    {
        private readonly ConcurrentDictionary<string, TaskCompletionSource<string>> _requests = new ConcurrentDictionary<string, TaskCompletionSource<string>>();

        private TaskCompletionSource<string> Request(string requestId)
        {
            return _requests.GetOrAdd(requestId, id => new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously));
        }

        public void Set(string requestId, string state)
        {
            Request(requestId).TrySetResult(state);
        }

        /// <summary>
        /// Waits for the state of the request; throws when none comes within the timeout.
        /// </summary>
        public string Get(string requestId, int timeoutSeconds)
        {
            var request = Request(requestId);
            try
            {
                if (!request.Task.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                {
                    throw new TimeoutException($"No state came for request {requestId}.");
                }

                return request.Task.Result;
            }
            finally
            {
                _requests.TryRemove(requestId, out _);
            }
        }
    }
}
