/*
 * Tracks which baseline cache keys CopyFromCache has not yet supplied, checks whether a cache
 * covers the working configs, and fills in offline values for configs that have not been written.
 * ClearCopyFromCache fills the missing-key list, and CopyFromCache removes keys from it.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices
{
    public partial class DeviceConfigurator:INotifyPropertyChanged
    {
        /// <summary>
        /// Holds each property whose last written value differs from CacheDefault. CfgPropWrite
        /// maintains it and ClearUpdateCache empties it.
        /// </summary>
        public ConfigCache CacheUpdate = new ConfigCache();


        private List<string> CopyFromCacheMissingKeys = new List<string>();

        /// <summary>
        /// Call this before CopyFromCache so IsMissingCopyFromCache can report the non-empty
        /// baseline keys that were not supplied.
        /// </summary>
        public void ClearCopyFromCache()
        {
            CopyFromCacheMissingKeys.Clear();
            foreach (var item in CacheDefault)
            {
                if (item.Value.Count() > 0)
                {
                    CopyFromCacheMissingKeys.Add(item.Key);
                }
            }
        }

        public bool IsMissingCopyFromCache
        {
            get
            {
                return CopyFromCacheMissingKeys.Count() > 0;
            }
        }

        /// <summary>
        /// True when the cache has an entry for every working config other than
        /// MiosDevicesBaseConfig ones; extra cache keys do not matter.
        /// </summary>
        public bool IsValidCache(ConfigCache cc)
        {
            List<string> missing = new List<string>();
            foreach (var item in Configs)
            {
                if (!(item is MiosDevicesBaseConfig))
                {
                    missing.Add(item.Key);
                }
            }

            foreach (var kvp in cc)
            {
                // Keys that are not still expected are skipped, and the scan goes on to the rest.
                if (!missing.Contains(kvp.Key)) continue;
                missing.Remove(kvp.Key);
            }


            return missing.Count() == 0;
        }


        /// <summary>
        /// For each non-status config that has no written values yet, sets every property carrying
        /// ValueOfflineAttribute to its offline value. A null offline value on an IpAddr property
        /// becomes IpAddr.Any instead.
        /// </summary>
        public void FixCopyFromSml()
        {
            foreach (var cfg in Configs)
            {
                if (cfg is BaseStatus) continue;
                int i = _cacheWrite.Where(w=>w.Key.Equals(cfg.Key)).Count();
                if(i>0) continue;

                foreach (var p in cfg.GetType().GetProperties())
                {
                    if (p.Name.Contains("ReadFunc") || p.Name.Contains("WriteFunc")) continue;

                    var voa = p.GetCustomAttributes(typeof(ValueOfflineAttribute), true)
                            .OfType<ValueOfflineAttribute>().FirstOrDefault();
                    if (voa != null)
                    {
                        if (voa.OfflineValue == null && p.PropertyType.IsEquivalentTo(typeof(IpAddr)))
                        {
                            p.SetValue(cfg, IpAddr.Any);
                        }
                        else
                        {
                            p.SetValue(cfg, voa.OfflineValue);
                        }
                    }
                }
            }
        }
    }
}
