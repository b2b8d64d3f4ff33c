/*
 * Receives the collection of system events in a single call.
 */
using System.Collections.Generic;

namespace PowerShellUniversal
{
    public interface ISystemEventService
    {
        void SetEvents(IEnumerable<SystemEvent> events);
    }
}
