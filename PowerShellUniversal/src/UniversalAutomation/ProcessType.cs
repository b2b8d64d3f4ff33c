/*
 * Seven process kinds numbered 0 to 6; Api is the default.
 */
namespace UniversalAutomation
{
    public enum ProcessType
    {
        Api,
        Dashboard,
        Job,
        Terminal,
        Security,
        ModuleDiscovery,
        Server
    }
}
