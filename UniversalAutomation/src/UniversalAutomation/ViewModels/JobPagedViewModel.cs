/*
 * Loads one page of jobs for display, filtered by an optional status, an optional caller predicate
 * and the paging settings from PagedViewModel. It also turns those settings back into query
 * parameters. The statuses Active and Historical stand for groups of concrete statuses, while any
 * other status matches exactly. PopulatePage sets Total before paging, then marks each job on the
 * page whose script is gone and blanks its tokens.
 */
using PowerShellUniversal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace UniversalAutomation.ViewModels
{
    public class JobPagedViewModel : PagedViewModel<Job>
    {
        public JobStatus? Status { get; set; }

        /// <summary>
        /// True only when Status is set. Paging settings are checked separately by
        /// HasPageProperties.
        /// </summary>
        internal bool HasFilterProperties
        {
            get
            {
                return this.Status.HasValue;
            }
        }

        /// <summary>
        /// Emits only the values that are set, so an empty model yields an empty dictionary.
        /// OrderDirection appears only alongside a non-empty OrderBy. Example: Status Failed, Skip
        /// 20, Take 10 and no OrderBy give Status=Failed, Skip=20, Take=10.
        /// </summary>
        public override Dictionary<string, string> ToQueryParameters()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            if (this.Status.HasValue) parameters.Add("Status", this.Status.Value.ToString());

            if (Skip.HasValue) parameters.Add("Skip", Skip.Value.ToString());
            if (Take.HasValue) parameters.Add("Take", Take.Value.ToString());
            if (!string.IsNullOrEmpty(this.OrderBy))
            {
                parameters.Add("OrderBy", this.OrderBy);
                parameters.Add("OrderDirection", this.OrderDirection.ToString());
            }
            return parameters;
        }

        public override void PopulatePage(IDatabase database, Expression<Func<Job, bool>> filter = null)
        {
            IUaQueryable<Job> queryable;

            if(this.Status.HasValue)
            {
                // Active covers jobs still in progress or waiting: Running, Canceling,
                // WaitingOnFeedback and Queued.
                if(this.Status == JobStatus.Active)
                {
                    queryable = database.Jobs.Where(m => m.Status == JobStatus.Running || m.Status == JobStatus.Canceling || m.Status == JobStatus.WaitingOnFeedback || m.Status == JobStatus.Queued);
                }
                else if(this.Status == JobStatus.Historical)
                {
                    // Historical covers finished jobs: Canceled, Failed and Completed.
                    queryable = database.Jobs.Where(m => m.Status == JobStatus.Canceled || m.Status == JobStatus.Failed || m.Status == JobStatus.Completed);
                }
                else
                {
                    queryable = database.Jobs.Where(m => m.Status == this.Status.Value);
                }
            }
            else
            {
                queryable = database.Jobs;
            }

            queryable = queryable.Include(m => m.Identity);

            // The caller's predicate is combined with the status filter, so both must hold.
            if (filter != null) queryable = queryable.Where(filter);

            // Counted before paging, so Total is the number of all matching jobs, not the page
            // size.
            Total = queryable.Count();

            // Pages only when Take is positive, Skip is set and OrderBy is non-empty. Otherwise
            // every match is loaded, so Take 0 returns the whole result. Skip and Take have values
            // inside because HasPageProperties required them.
            if (this.HasPageProperties)
            {
                // An OrderBy that matches none of these names pages by Id.
                if (this.OrderBy.Equals("Id", StringComparison.OrdinalIgnoreCase))
                {
                    Page = queryable.Page(m => m.Id, OrderDirection, Skip.Value, Take.Value);
                }
                else if (this.OrderBy.Equals("Status", StringComparison.OrdinalIgnoreCase))
                {
                    Page = queryable.Page(m => m.Status, OrderDirection, Skip.Value, Take.Value);
                }
                else if (this.OrderBy.Equals("StartTime", StringComparison.OrdinalIgnoreCase))
                {
                    Page = queryable.Page(m => m.StartTime, OrderDirection, Skip.Value, Take.Value);
                }
                else if (this.OrderBy.Equals("EndTime", StringComparison.OrdinalIgnoreCase))
                {
                    Page = queryable.Page(m => m.EndTime, OrderDirection, Skip.Value, Take.Value);
                }
                else
                {
                    Page = queryable.Page(m => m.Id, OrderDirection, Skip.Value, Take.Value);
                }
            }
            else
            {
                // Without paging settings, all matching jobs are loaded.
                Page = queryable.ToArray();
            }

            // These changes apply to the loaded Job objects after the query has run.
            foreach(var item in Page)
            {
                // Runs one Scripts query per job and sets IsScriptDeleted to true when no script
                // has the job's ScriptFullPath.
                item.IsScriptDeleted = !database.Scripts.Where(m => m.FullPath == item.ScriptFullPath).Exists();

                // Clear these values from the query
                item.AccessToken = null;
                item.IdToken = null;
            }
        }

    }
}
