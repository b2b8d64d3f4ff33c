/*
 * Populates a database and returns a named theme as a Hashtable.
 */
using System.Collections;

namespace UniversalAutomation
{
    public interface IDashboardAssetManager
    {
        void PopulateDatabase();

        Hashtable GetTheme(string name);
    }
}
