using IXNEREN.Simuland4.Devices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.DebugExtension
{
    /// <summary>
    /// Offline replay of a device's configuration (start argument --offlinelldp): the values read
    /// from the device are kept in a file and later put back into the device's configs instead of
    /// reading the device again.
    /// </summary>
    public static class DebugExtension
    {
        /// <summary>
        /// Unconnected copies of the device's configs holding the values read so far.
        /// </summary>
        public static IEnumerable<BaseConfig> GetCachedValues(Device dev)
        {
            return dev.Configs.Select(c => c.CreateCopy()).ToList();
        }

        /// <summary>
        /// Puts the saved values into the cache of the device's configs of the same key, without
        /// calling the device.
        /// </summary>
        public static void CopyFrom(Device dev, ConfigCache values)
        {
            foreach (BaseConfig config in dev.Configs)
            {
                if (!values.TryGetValue(config.Key, out var entry))
                    continue;
                foreach (var value in entry)
                    config.SetCacheValue(value.Key, value.Value);
            }
        }
    }

    /// <summary>
    /// The cached values of configs by config key, in a form the binary formatter can store.
    /// </summary>
    [Serializable]
    public class BaseConfigSerializable
    {
        private readonly Dictionary<string, List<KeyValuePair<string, object>>> _values = new Dictionary<string, List<KeyValuePair<string, object>>>();

        public void AddFromBaseConfigs(IEnumerable<BaseConfig> configs)
        {
            foreach (BaseConfig config in configs)
                _values[config.Key] = config.SnapshotSchema();
        }

        public ConfigCache Convert()
        {
            var cache = new ConfigCache();
            foreach (var entry in _values)
                cache[entry.Key] = entry.Value.ToList();
            return cache;
        }
    }
}
