/*
 * Names four marketplace module kinds, numbered 0 to 3 in declared order.
 */
namespace PowerShellUniversal
{
    public enum MarketplaceModuleType
    {
        Dashboard,
        Control,
        GitHubRepo,
        Tool
    }
}
