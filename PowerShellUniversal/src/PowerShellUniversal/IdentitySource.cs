/*
 * Identity origins, numbered implicitly: Git = 0, Api = 1, Dashboard = 2.
 */
namespace PowerShellUniversal
{
    public enum IdentitySource
    {
        Git,
        Api,
        Dashboard
    }
}
