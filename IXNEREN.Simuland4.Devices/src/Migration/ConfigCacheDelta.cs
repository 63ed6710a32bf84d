/*
 * Builds a reduced copy of a config cache that keeps only the properties whose values differ from
 * a default cache. Compute walks each config key of the file cache, finds the default list under
 * the same key, and compares property pairs through ValuesEqual. ValuesEqual handles nulls, object
 * lists and the MultiBools and MultiEnums collections before falling back to object.Equals.
 * Neither input cache is written to.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
    public static class ConfigCacheDelta
    {
        // SRS ---------------------------------------------------------
        // S4CONFIG-CACHE-NONDEFAULT-001
        // OPS: For each config in the file cache, strip every property whose value
        // equals the corresponding default. Configs that end up empty after stripping
        // are dropped. Configs without defaults are copied whole.
        // SRS ---------------------------------------------------------
        public static ConfigCache Compute(ConfigCache fileCache, ConfigCache defaultCache)
        {
            var result = new ConfigCache();

            foreach (var configEntry in fileCache)
            {
                string key = configEntry.Key;
                List<KeyValuePair<string, object>> fileProps = configEntry.Value;

                if (!defaultCache.ContainsKey(key))
                {
                    // A new list is made so that later edits to the result do not change the file
                    // cache's list, but the values inside are the same objects.
                    result[key] = new List<KeyValuePair<string, object>>(fileProps);
                    continue;
                }

                List<KeyValuePair<string, object>> defaultProps = defaultCache[key];
                var deltaProps = new List<KeyValuePair<string, object>>();

                foreach (var fileProp in fileProps)
                {
                    // Properties are matched by exact key, and each file property scans the whole
                    // default list.
                    var matchingDefault = defaultProps.FirstOrDefault(p => p.Key == fileProp.Key);

                    // When nothing matches, FirstOrDefault on the KeyValuePair struct yields a
                    // pair with a null Key, so a property missing from the defaults is kept.
                    if (matchingDefault.Key == null)
                    {
                        deltaProps.Add(fileProp);
                        continue;
                    }

                    if (!ValuesEqual(fileProp.Value, matchingDefault.Value))
                        deltaProps.Add(fileProp);
                }

                // A config whose properties all equal their defaults, or whose file list was
                // empty, is left out rather than stored as an empty list.
                if (deltaProps.Count > 0)
                    result[key] = deltaProps;
            }

            return result;
        }

        public static bool ValuesEqual(object a, object b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

            // Lists are equal when they have the same length and each position matches by
            // object.Equals, so nested lists are not compared item by item. For example, [1, 2]
            // equals [1, 2], but [1, 2] does not equal [2, 1].
            if (a is IList<object> listA && b is IList<object> listB)
            {
                if (listA.Count != listB.Count)
                    return false;
                for (int i = 0; i < listA.Count; i++)
                {
                    if (!object.Equals(listA[i], listB[i]))
                        return false;
                }
                return true;
            }

            // MultiBools and MultiEnums are compared by count, then by the Value of the items at
            // each index.
            if (a is MultiBools mbA && b is MultiBools mbB)
            {
                if (mbA.Count != mbB.Count)
                    return false;
                for (int i = 0; i < mbA.Count; i++)
                {
                    if (mbA[i].Value != mbB[i].Value)
                        return false;
                }
                return true;
            }

            if (a is MultiEnums mnA && b is MultiEnums mnB)
            {
                if (mnA.Count != mnB.Count)
                    return false;
                for (int i = 0; i < mnA.Count; i++)
                {
                    if (!object.Equals(mnA[i].Value, mnB[i].Value))
                        return false;
                }
                return true;
            }

            return object.Equals(a, b);
        }
    }
}
