/*
 * Base for view models that show one page of a query result. Subclasses fill Page and Total in
 * PopulatePage and write their settings out through ToQueryParameters.
 */
using PowerShellUniversal;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace UniversalAutomation.ViewModels
{
    public abstract class PagedViewModel<T> : IPagedViewModel
    {
        public IEnumerable<T> Page { get; set; }
        public int? Take { get; set; }
        public int? Skip { get; set; }
        public long? Total { get; set; }

        public string OrderBy { get; set; }
        public OrderDirection OrderDirection { get; set; }

        /// <summary>
        /// True only when Take is positive, Skip is set (zero allowed) and OrderBy is non-empty.
        /// For example, Skip 0, Take 25, OrderBy "Id" qualifies, while Take 0 does not.
        /// </summary>
        public bool HasPageProperties
        {
            get
            {
                return Take.HasValue && Take.Value > 0 && Skip.HasValue && !string.IsNullOrEmpty(OrderBy);
            }
        }

        public abstract Dictionary<string, string> ToQueryParameters();

        public abstract void PopulatePage(IDatabase database, Expression<Func<T, bool>> filter = null);
    }
}
