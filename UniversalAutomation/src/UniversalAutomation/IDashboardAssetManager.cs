/*
 * Declares dashboard asset upkeep: deploying embedded assets, populating the database, saving and
 * removing component modules, deleting frameworks and refreshing repository components.
 */
using PowerShellUniversal;

namespace UniversalAutomation
{
    public interface IDashboardAssetManager
    {
        void DeployEmbeddedAssets();
        void PopulateDatabase();
        DashboardComponent SaveModule(string name, string version);
        DashboardComponent RemoveModule(long id);
        void DeleteFramework(DashboardFramework framework);
        void RefreshRepositoryComponents();
    }
}
