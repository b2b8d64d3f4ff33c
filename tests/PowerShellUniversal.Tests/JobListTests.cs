using System;
using System.Linq;
using UniversalAutomation.ViewModels;
using Universal.Server;
using Xunit;

namespace PowerShellUniversal.Tests
{
    public class JobListTests
    {
        private static InMemoryDatabase Database()
        {
            var database = new InMemoryDatabase();
            // Job i gets Id i + 1, so job 3 is WaitingOnFeedback and uses "removed.ps1".
            var statuses = new[] { JobStatus.Running, JobStatus.Queued, JobStatus.WaitingOnFeedback, JobStatus.Canceling, JobStatus.Completed, JobStatus.Failed, JobStatus.Canceled, JobStatus.TimedOut };
            for (var i = 0; i < statuses.Length; i++)
            {
                database.Insert(new Job
                {
                    Status = statuses[i],
                    ScriptFullPath = i == 2 ? "removed.ps1" : "backup.ps1",
                    StartTime = new DateTime(2026, 1, 1).AddHours(-i),
                    EndTime = new DateTime(2026, 1, 1).AddHours(i),
                    AccessToken = "access",
                    IdToken = "id"
                });
            }

            // Only backup.ps1 has a Script row, so job 3's script counts as deleted.
            database.Insert(new Script { FullPath = "backup.ps1" });
            // Inserted newest first, so ascending CreatedTime must come from sorting, not insert
            // order.
            for (var day = 3; day >= 1; day--)
            {
                database.Insert(new Notification { CreatedTime = new DateTime(2026, 1, day) });
            }

            return database;
        }

        private static JobStatus[] Statuses(JobStatus? status)
        {
            var viewModel = new JobPagedViewModel { Status = status };
            viewModel.PopulatePage(Database());
            return viewModel.Page.Select(m => m.Status).OrderBy(m => m).ToArray();
        }

        [Fact]
        public void FiltersJobsByStatusAndStatusGroup()
        {
            // Expected arrays are in enum order, because Statuses sorts. Active covers the four
            // live states. Historical excludes TimedOut, which matches only itself.
            Assert.Equal(new[] { JobStatus.Queued, JobStatus.Running, JobStatus.WaitingOnFeedback, JobStatus.Canceling }, Statuses(JobStatus.Active));
            Assert.Equal(new[] { JobStatus.Completed, JobStatus.Failed, JobStatus.Canceled }, Statuses(JobStatus.Historical));
            Assert.Equal(new[] { JobStatus.TimedOut }, Statuses(JobStatus.TimedOut));
            Assert.Equal(8, Statuses(null).Length);
        }

        [Theory]
        [InlineData("Id", OrderDirection.Descending, new long[] { 7, 6 })]
        [InlineData("Status", OrderDirection.Ascending, new long[] { 1, 5 })]
        [InlineData("StartTime", OrderDirection.Ascending, new long[] { 7, 6 })]
        [InlineData("EndTime", OrderDirection.Descending, new long[] { 7, 6 })]
        [InlineData("Name", OrderDirection.Ascending, new long[] { 2, 3 })]
        public void CountsAllThenPagesInTheNamedOrder(string orderBy, OrderDirection direction, long[] ids)
        {
            var viewModel = new JobPagedViewModel { OrderBy = orderBy, OrderDirection = direction, Skip = 1, Take = 2 };

            viewModel.PopulatePage(Database());

            // Total counts every job, not just the two on the page.
            Assert.Equal(8, viewModel.Total);
            Assert.Equal(ids, viewModel.Page.Select(m => m.Id).ToArray());
        }

        [Fact]
        public void FlagsDeletedScriptsAndClearsTokens()
        {
            var viewModel = new JobPagedViewModel();

            viewModel.PopulatePage(Database());

            Assert.Equal(new long[] { 3 }, viewModel.Page.Where(m => m.IsScriptDeleted).Select(m => m.Id).ToArray());
            // Both tokens are cleared on every listed job.
            Assert.All(viewModel.Page, m => Assert.Null(m.AccessToken ?? m.IdToken));
        }

        [Fact]
        public void PagesNotificationsByCreatedTime()
        {
            var viewModel = new NotificationPagedViewModel { OrderBy = "CreatedTime", OrderDirection = OrderDirection.Ascending, Skip = 0, Take = 2 };

            viewModel.PopulatePage(Database());

            Assert.Equal(3, viewModel.Total);
            Assert.Equal(new[] { 1, 2 }, viewModel.Page.Select(m => m.CreatedTime.Day).ToArray());
        }

        [Fact]
        public void QueryParametersCarryStatusAndOrderOnlyWhenSet()
        {
            var jobs = new JobPagedViewModel { Status = JobStatus.Active, Skip = 0, Take = 10, OrderBy = "Id", OrderDirection = OrderDirection.Ascending }.ToQueryParameters();
            var notifications = new NotificationPagedViewModel { Take = 5 }.ToQueryParameters();

            Assert.Equal("Active", jobs["Status"]);
            Assert.Equal("Ascending", jobs["OrderDirection"]);
            // Only properties that were set become query parameters.
            Assert.Equal(new[] { "Take" }, notifications.Keys.ToArray());
        }
    }
}
