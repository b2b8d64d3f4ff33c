/*
 * Builds one page of notifications for a list view. ToQueryParameters turns the paging state into
 * query-string pairs, and PopulatePage loads notifications with their identities, applies an
 * optional caller filter, counts the filtered rows, then returns either one ordered page or every
 * row.
 */
using PowerShellUniversal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace UniversalAutomation.ViewModels
{
    /// <summary>
    /// Notification list page that can sort by Id or CreatedTime.
    /// </summary>
    public class NotificationPagedViewModel : PagedViewModel<Notification>
    {
        public override Dictionary<string, string> ToQueryParameters()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            if (Skip.HasValue) parameters.Add("Skip", Skip.Value.ToString());
            if (Take.HasValue) parameters.Add("Take", Take.Value.ToString());
            if (!string.IsNullOrEmpty(this.OrderBy))
            {
                parameters.Add("OrderBy", this.OrderBy);
                // OrderDirection is added only together with OrderBy, so a query with no order
                // carries no direction.
                parameters.Add("OrderDirection", this.OrderDirection.ToString());
            }
            return parameters;
        }

        public override void PopulatePage(IDatabase database, Expression<Func<Notification, bool>> filter = null)
        {
            IUaQueryable<Notification> queryable = database.Notifications;
            // Identity is loaded eagerly so each notification's identity comes back with the same
            // query.
            queryable = queryable.Include(m => m.Identity);

            if (filter != null) queryable = queryable.Where(filter);

            // Total is the filtered count before paging.
            Total = queryable.Count();

            // For example, Take 0 or an empty OrderBy fails HasPageProperties, so every matching
            // row is loaded instead of a page.
            if (this.HasPageProperties)
            {
                // Any other OrderBy pages by Id.
                if (this.OrderBy.Equals("Id", StringComparison.OrdinalIgnoreCase))
                {
                    Page = queryable.Page(m => m.Id, OrderDirection, Skip.Value, Take.Value);
                }
                else if (this.OrderBy.Equals("CreatedTime", StringComparison.OrdinalIgnoreCase))
                {
                    Page = queryable.Page(m => m.CreatedTime, OrderDirection, Skip.Value, Take.Value);
                }
                else
                {
                    Page = queryable.Page(m => m.Id, OrderDirection, Skip.Value, Take.Value);
                }
            }
            else
            {
                // With no paging, every matching notification is loaded into memory.
                Page = queryable.ToArray();
            }
        }

    }
}
