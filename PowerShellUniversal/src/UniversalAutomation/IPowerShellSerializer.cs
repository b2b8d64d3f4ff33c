/*
 * Converts models to and from script text; deserializing needs a root path, and hashtable depth
 * defaults to zero.
 */
using System.Collections;
using System.Collections.Generic;

namespace UniversalAutomation
{
    public interface IPowerShellSerializer<T>
    {
        string Serialize(IEnumerable<T> model);
        IEnumerable<T> Deserialize(string script, string rootPath);
        string SerializeHashtable(object obj, int depth = 0);
    }
}
