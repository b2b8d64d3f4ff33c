/*
 * Holds a composite format string whose {0} is filled in to build claims cache keys.
 */
namespace UniversalAutomation.Common
{
    public static class Constants
    {
        public static string ClaimsCacheKey = "Claims_{0}";
    }
}
