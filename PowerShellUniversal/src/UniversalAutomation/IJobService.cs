/*
 * Queues and schedules work. Enqueue takes an expression over a service type that returns a task,
 * optionally delayed, and returns a string. Schedules can have their next time computed, be
 * triggered, be registered for a script, or all be canceled.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PowerShellUniversal;
using Endpoint = PowerShellUniversal.Endpoint;
using Job = PowerShellUniversal.Job;
using Script = PowerShellUniversal.Script;
using Schedule = PowerShellUniversal.Schedule;

namespace UniversalAutomation
{
    public interface IJobService
    {
        string Enqueue<T>(Expression<Func<T, Task>> jobExpression);
        string Enqueue<T>(Expression<Func<T, Task>> jobExpression, TimeSpan delay);
        DateTime? GetNextExecutionTime(Schedule schedule);
        void RemoveRecurringJob(string id);
        void ScheduleJob(Script script, Schedule schedule);
        /// <summary>
        /// Returns an array of jobs; metadata defaults to null under the name data, and
        /// skipLicenseCheck defaults to false.
        /// </summary>
        Job[] TriggerEvent(EventType eventType, object metadata = null, string metadataName = "data", bool skipLicenseCheck = false);
        void TriggerSchedule(Schedule schedule);
        void CancelAllSchedules();
    }
}
