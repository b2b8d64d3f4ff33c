// Part of the stand-in server: what the server asks of a database through the view models and
// DatabaseExtensions, a call a line in the database mode.
using System.Collections.Generic;
using PowerShellUniversal;
using UniversalAutomation.Common.Extensions;
using UniversalAutomation.ViewModels;

namespace Universal.Server
{
    public class DatabaseCalls
    {
        private readonly IDatabase _database;

        public DatabaseCalls(IDatabase database)
        {
            _database = database;
        }

        public JobPagedViewModel Jobs(JobPagedViewModel viewModel)
        {
            viewModel.PopulatePage(_database);
            return viewModel;
        }

        public NotificationPagedViewModel Notifications(NotificationPagedViewModel viewModel)
        {
            viewModel.PopulatePage(_database);
            return viewModel;
        }

        public Dictionary<string, string> JobQueryParameters(JobPagedViewModel viewModel)
        {
            return viewModel.ToQueryParameters();
        }

        public Dictionary<string, string> NotificationQueryParameters(NotificationPagedViewModel viewModel)
        {
            return viewModel.ToQueryParameters();
        }

        public ExecutionEnvironment GetExecutionEnvironment(string name)
        {
            return _database.GetExecutionEnvironment(name);
        }
    }
}
