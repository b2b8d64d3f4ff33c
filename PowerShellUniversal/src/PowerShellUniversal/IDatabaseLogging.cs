/*
 * Handles log entries stored in the database: it extends a Serilog LoggerConfiguration for a
 * target, counts, queries and truncates.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace PowerShellUniversal
{
    public interface IDatabaseLogging
    {
        LoggerConfiguration ConfigureLogging(LoggerConfiguration loggerConfiguration, LoggingTarget target, IEnumerable<ILogEventEnricher> enrichers);
        long Count(Expression<Func<LogEntry, bool>> query);
        void Truncate();
        void Truncate(DateTime groomDate);
        /// <summary>
        /// The defaults are descending order, skip 0 and take 100. A second page of 100 passes skip
        /// 100.
        /// </summary>
        IEnumerable<LogEntry> Query(Expression<Func<LogEntry, bool>> query, Expression<Func<LogEntry, object>> orderBy, OrderDirection orderDirection = OrderDirection.Descending, int skip = 0, int take = 100);
    }
}
