/*
 * Adds a value to the set stored under a name, creating the set on first use. Returns false if the
 * value was already in the set.
 */
using System.Collections.Generic;

namespace Autodesk.Http
{
    public static class UriStringBuilderHashsetExtension
    {
        public static bool AddToSet(this Dictionary<string, HashSet<string>> dict, string name, string value)
        {
            if (!dict.ContainsKey(name))
            {
                dict[name] = new HashSet<string>();
            }
            return dict[name].Add(value);
        }
    }
}
