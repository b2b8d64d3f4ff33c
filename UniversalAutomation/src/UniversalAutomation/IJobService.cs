/*
 * Declares job scheduling: enqueueing a call written as an expression over a service type,
 * scheduling scripts, looking up next run times, removing recurring jobs, triggering events and
 * cancelling all schedules.
 */
using PowerShellUniversal;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace UniversalAutomation
{
    public interface IJobService
    {
        string Enqueue<T>(Expression<Func<T, Task>> job);
        DateTime? GetNextExecutionTime(string jobId);
        void RemoveRecurringJob(string id);
        void ScheduleJob(Script script, Schedule schedule);
        void TriggerEvent(EventType eventType, object metadata = null);
        void CancelAllSchedules();
    }
}
